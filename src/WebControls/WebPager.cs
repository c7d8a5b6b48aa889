/*
 * Renders a pager as an HTML table with an optional summary cell (record count, page size, current
 * page) and a navigation cell with Home, Prev, Next and Last links plus a page-number box and Go
 * button. RecordCount and CurrentPageIndex are kept in ViewState, and PageCount is derived from
 * RecordCount and PageSize. Links and the client check script post back to this control with an
 * argument such as "_Next" or "_Go". RaisePostBackEvent moves CurrentPageIndex through its
 * clamping setter and then raises PageChanged with the resulting index. OnPreRender registers the
 * script that the Go button calls from Render.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
namespace Zenrato.WebControls
{
	/// <summary>
	/// WebPager 的摘要说明。
	/// </summary>
	[DefaultProperty("PageSize"),DefaultEvent("PageChanged")]
	public class WebPager : Table ,INamingContainer,IPostBackEventHandler
	{
		#region Public Event & Delegate & Class
		/// <summary>
		/// Carries the page index after RaisePostBackEvent has applied it, so it is already clamped
		/// to the range the CurrentPageIndex getter allows.
		/// </summary>
		public sealed class PageChangedEventArgs : EventArgs
		{
			private readonly int _newpageindex;

			public PageChangedEventArgs(int newPageIndex) 
			{
				_newpageindex=newPageIndex;
			}

			public int NewPageIndex
			{
				get 
				{
					return _newpageindex;
				}
			}
		}

		public delegate void PageChangedEventHandler(object src,PageChangedEventArgs e);

		/// <summary>
		/// Raised once on every postback routed to RaisePostBackEvent, including an unrecognised
		/// argument or a failed "_Go" parse; in those cases the index is unchanged.
		/// </summary>
		public event PageChangedEventHandler PageChanged;

		#endregion

		#region Private field
		/// <summary>
		/// The three flags choose which parts Render emits: the summary cell, the four step links,
		/// and the page box with its Go button.
		/// </summary>
		private bool infotext;
		private bool stepbutton;
		private bool jumpbutton;

		//分页控件中Button的背景颜色
		private Color buttonbgcolor;
		//分页控件中Button的边框宽度
		private Unit buttonborder;
		//分页控件中Button的边框颜色
		private Color buttonbordercolor;
		//分页控件中Button的文字大小
		private Unit buttonfontsize;
		//分页控件中Button的前景颜色
		private Color buttonforecolor;
		//分页控件中Button的高度
		private Unit buttonheight;
		//分页控件中Button的文字
		private string buttontext;
		//分页控件中Button的宽度
		private Unit buttonwidth;
		//分页控件中输入框的背景颜色
		private Color inputbgcolor;
		//分页控件中输入框的边框宽度
		private Unit inputborder;
		//分页控件中输入框的边框颜色
		private Color inputbordercolor;
		//分页控件中输入框的前景颜色
		private Color inputforecolor;
		//分页控件中输入框的高度
		private Unit inputheight;
		//分页控件中输入框的宽度
		private Unit inputwidth;
		//设置分页信息中的数字颜色
		private Color numbercolor;
		//内部用变量
		private int pagesize;
		#endregion

		#region Constructor
		/// <summary>
		/// Int literals assigned to Unit fields become pixel units through Unit's implicit
		/// conversion, so 18 here means 18px when Render writes it as a style.
		/// </summary>
		public WebPager()
		{
			infotext = true;
			stepbutton = true;
			jumpbutton = true;
			inputheight = 18;
			pagesize = 10;
			inputwidth = 20;
			inputborder = 1;
			inputbordercolor = Color.Black;
			inputbgcolor = Color.White;
			inputforecolor = Color.Black;
			buttonforecolor = Color.Black;
			buttonbgcolor = Color.Gainsboro;
			buttonbordercolor = Color.WhiteSmoke;
			buttonborder = 1;
			buttonwidth = 20;
			buttonheight = 18;
			buttonfontsize = 12;
			buttontext = "Go";
			numbercolor = Color.Red;
		}				 
		#endregion

		#region "Out  Property"
		/// <summary>
		/// This and the next three overrides only re-declare the getter to hide the property from
		/// the designer; Render builds its own table markup and never writes Caption, CaptionAlign,
		/// GridLines or AccessKey.
		/// </summary>
		[Browsable(false),Bindable(false)]
		public override string Caption
		{
			get { return base.Caption; }
		}

		[Browsable(false),Bindable(false)]
		public override TableCaptionAlign CaptionAlign
		{
			get { return base.CaptionAlign; }
		}

		[Bindable(false),
		Browsable(false)]
		public override GridLines GridLines
		{
			get { return base.GridLines; }
		}

		[Bindable(false), Browsable(false)]
		public override string AccessKey
		{
			get { return base.AccessKey; }
		}
		#endregion

		#region "WebPager settings"
		/// <summary>
		/// 是否在分页控件中显示统计信息
		/// </summary>
		[Category("外观"), DefaultValue(true),Browsable(true), Description("是否在分页控件中显示统计信息")]
		public bool InfoText 
		{
			get
			{
				return infotext;
			}
			set
			{
				infotext = value;
			}
		}

		/// <summary>
		/// 是否在分页控件中显示翻页按钮
		/// </summary>
		[Category("外观"),DefaultValue(true), Browsable(true),Description("是否在分页控件中显示翻页按钮")]
		public bool StepButton
		{
			get
			{
				return stepbutton;
			}
			set
			{
				stepbutton = value;
			}
		}

		/// <summary>
		/// 是否在分页控件中显示转向按钮
		/// </summary>
		[Category("外观"),DefaultValue(true), Browsable(true),Description("分页控件中Button的背景颜色")]
		public bool JumpButton 
		{
			get
			{
				return jumpbutton;
			}
			set
			{
				jumpbutton = value;
			}
		}

		/// <summary>
		/// 分页控件中Button的背景颜色
		/// </summary>
		[Category("外观"),DefaultValue("Gainsboro"), Browsable(true),Description("分页控件中Button的背景颜色")]
		public Color ButtonBgColor
		{
			get
			{
				return buttonbgcolor;
			}
			set
			{
				buttonbgcolor = value;
			}
		}
		/// <summary>
		/// 分页控件中Button的边框宽度
		/// </summary>
		[Category("外观"),DefaultValue(1), Browsable(true),Description("分页控件中Button的边框宽度")]
		public Unit ButtonBorder
		{
			get
			{
				return buttonborder;
			}
			set
			{
				buttonborder = value;
			}
		}

		[Category("外观"),DefaultValue("WhiteSmoke"), Browsable(true),Description("分页控件中Button的边框颜色")]
		public Color ButtonBorderColor
		{
			get
			{
				return buttonbordercolor;
			}
			set
			{
				buttonbordercolor = value;
			}
		}

		/// <summary>
		/// 分页控件中Button的文字大小
		/// </summary>
		[Category("布局"),DefaultValue(12), Browsable(true),Description("分页控件中Button的文字大小")]
		public Unit ButtonFontSize
		{
			get
			{
				return buttonfontsize;
			}
			set
			{
				buttonfontsize = value;
			}
		}

		/// <summary>
		/// 分页控件中Button的前景颜色
		/// </summary>
		[Category("外观"),DefaultValue("black"), Browsable(true),Description("分页控件中Button的前景颜色")]
		public Color ButtonForeColor
		{
			get
			{
				return buttonforecolor;
			}
			set
			{
				buttonforecolor = value;
			}
		}
		/// <summary>
		/// 分页控件中Button的高度
		/// </summary>
		[Category("布局"),DefaultValue(18), Browsable(true),Description("分页控件中Button的高度")]
		public Unit ButtonHeight
		{
			get
			{
				return buttonheight;
			}
			set
			{
				buttonheight = value;
			}
		}

		/// <summary>
		/// 分页控件中Button的文字
		/// </summary>
		[Category("外观"),DefaultValue("Go"), Browsable(true),Description("分页控件中Button的文字")]
		public string ButtonText
		{
			get
			{
				return buttontext;
			}
			set
			{
				buttontext = value;
			}
		}

		/// <summary>
		/// 分页控件中Button的宽度
		/// </summary>
		[Category("布局"),DefaultValue(20), Browsable(true),Description("分页控件中Button的宽度")]
		public Unit ButtonWidth
		{
			get
			{
				return buttonwidth;
			}
			set
			{
				buttonwidth = value;
			}
		}

		/// <summary>
		/// 当前显示页的索引
		/// </summary>
		[Category("分页"),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),DefaultValue(1), Browsable(false),ReadOnly(true),Description("当前显示页的索引")]
		public int CurrentPageIndex
		{
			get 
			{
				// A missing ViewState entry means the index was never set and counts as page 1.
				object cpi=ViewState["CurrentPageIndex"];
				int icpi=(cpi==null?1:(int)cpi);
				// Out-of-range stored values are corrected on read: with stored 5 and PageCount 3
				// this returns 3; with PageCount 0 any stored value returns 1, so the getter never
				// yields 0 or a negative number.
				if(icpi>PageCount && PageCount>0)
				{
					return PageCount;
				}
				else if(icpi<1 || icpi>PageCount)
					return 1;
				else
					return icpi;
			}
			set
			{
				int icpi = value;
				// Clamps on write as well, so Next and Prev can add or subtract one without bounds
				// checks. With PageCount 0, setting 1 stores 0 (1 > 0), and the getter then turns
				// that back into 1.
				if (icpi < 1) 
				{
					icpi = 1;
				}
				else if (icpi > PageCount) 
				{
					icpi = PageCount;
				}
				ViewState["CurrentPageIndex"]=icpi;
			}
		}

		/// <summary>
		/// 分页控件中输入框的背景颜色
		/// </summary>
		[Category("外观"),DefaultValue("white"),Browsable(true),Description("分页控件中输入框的背景颜色")]
		public Color InputBgColor
		{
			get
			{
				return inputbgcolor;
			}
			set
			{
				inputbgcolor = value;
			}
		}

		/// <summary>
		/// 分页控件中输入框的边框宽度
		/// </summary>
		[Category("外观"),DefaultValue(1), Browsable(true),Description("分页控件中输入框的边框宽度")]
		public Unit InputBorder
		{
			get
			{
				return inputborder;
			}
			set
			{
				inputborder = value;
			}
		}

		/// <summary>
		/// 分页控件中输入框的边框颜色
		/// </summary>
		[Category("外观"),DefaultValue("black"), Browsable(true),Description("分页控件中输入框的边框颜色")]
		public Color InputBorderColor
		{
			get
			{
				return inputbordercolor;
			}
			set
			{
				inputbordercolor = value;
			}
		}

		/// <summary>
		/// 分页控件中输入框的前景颜色
		/// </summary>
		[Category("外观"),DefaultValue("black"), Browsable(true),Description("分页控件中输入框的前景颜色")]
		public Color InputForeColor
		{
			get
			{
				return inputforecolor;
			}
			set
			{
				inputforecolor = value;
			}
		}
		/// <summary>
		/// 分页控件中输入框的高度
		/// </summary>
		[Category("布局"),DefaultValue(18), Browsable(true),Description("分页控件中输入框的高度")]
		public Unit InputHeight
		{
			get
			{
				return inputheight;
			}
			set
			{
				inputheight = value;
			}
		}

		/// <summary>
		/// 分页控件中输入框的宽度
		/// </summary>
		[Category("布局"),DefaultValue(18), Browsable(true),Description("分页控件中输入框的宽度")]
		public Unit InputWidth
		{
			get
			{
				return inputwidth;
			}
			set
			{
				inputwidth = value;
			}
		}

		/// <summary>
		/// 设置分页信息中的数字颜色
		/// </summary>
		[Category("外观"),DefaultValue("red"), Browsable(true),Description("设置分页信息中的数字颜色")]
		public Color NumberColor
		{
			get
			{
				return numbercolor;
			}
			set
			{
				numbercolor = value;
			}
		}

	
		/// <summary>
		/// 页的总数，为数据记录的总数与每页显示的记录数的比值的上限。该值不可设置。
		/// </summary> 
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int PageCount
		{
			get
			{
				// Rounds up so a partial last page counts: 25 records at 10 per page give 2.5,
				// which becomes 3; 0 records give 0 pages.
				return (int)(Math.Ceiling((double)RecordCount / PageSize));
			}

		}

		/// <summary>
		/// 每页显示的记录数
		/// </summary>
		[DefaultValue(10), Description("每页显示的记录数"), Browsable(true), Category("分页")]
		public int PageSize
		{
			get 
			{
				// PageSize is a plain field, not ViewState, so a value set in code is not carried
				// across postbacks; PageCount on a postback uses whatever PageSize is set on that
				// request.
				return pagesize;
			}
			set 
			{
				pagesize=value;
			}
		}

		/// <summary>
		/// 要分页的所有记录的总数，该值须在程序运行时设置，默认值为225是为设计时支持而设置的参照值。
		/// </summary>
		[DefaultValue(255), Description("要分页的所有记录的总数，该值须在程序运行时设置，默认值为225是为设计时支持而设置的参照值。"), Browsable(false), Category("Data")]
		public int RecordCount
		{
			get 
			{
				// The key spelling "Recordcount" must match the setter exactly. An unset count
				// reads as 0, which makes PageCount 0.
				object rc=ViewState["Recordcount"];
				return rc==null?0: (int) rc;
			}
			set 
			{
				ViewState["Recordcount"]=value;
			}
		}
		#endregion

		#region "WebPager Method"

		/// <summary>
		/// 如果派生类中重写 OnPageChanged 方法，委托将调用该方法。
		/// </summary>
		protected virtual void OnPageChanged(PageChangedEventArgs e)
		{
			// Subscribers are invoked only if any are attached; overriding this in a derived class
			// and not calling it stops PageChanged from firing.
			if(PageChanged!=null)
			{				
				PageChanged(this,e);
			}
		}

		/// <summary>
		/// 覆盖基类中要用到的方法，根据父类返回调用该方法
		/// </summary>
		/// <param name="e">OnPreRender的参数信息</param>
		protected override void OnPreRender(EventArgs e)
		{
			// The script is registered only when there is more than one page, the same case in
			// which the Go box and button are enabled. It embeds UniqueID and PageCount as they
			// stand at pre-render. It accepts only digits with optional surrounding spaces, in the
			// range 1 to PageCount, and then posts back with "_Go". Each pager registers its own
			// function under its own key, so pagers on one page do not share a box or a count.
			if(PageCount>1)
			{
				// The script is built as an array of pieces joined by String.Concat so ClientID,
				// UniqueID and PageCount can be spliced in. The element name UniqueID +
				// "$_pageinput" must match the id and name Render gives the page box.
				string[] arrScript={"<script language=\"Javascript\">\n" +
									"\tfunction doCheck_",ClientID,"(obj){\n" + "\t\tvar r=new RegExp(\"^\\\\s*(\\\\d+)\\\\s*$\");\n"+ 
									"\t\tif(r.test(document.all['",UniqueID,"$_pageinput'].value)){\n"+ 
									"\t\t\tif(RegExp.$1<1||RegExp.$1>",PageCount.ToString(),"){\n"+
									"\t\t\t\talert(\"页数必须介于1和",PageCount.ToString(),"之间！\");\n"+ 
									"\t\t\t\tdocument.all['",UniqueID,"$_pageinput'].select();\n"+ 
									"\t\t\t\treturn false;\n"+ 
									"\t\t\t}\n"+ 
									"\t\t\telse{\n"+ 
									"\t\t\t\t__doPostBack('",UniqueID,"','_Go');\n"+
									"\t\t\t}\n"+ 
									"\t\t}\n"+ 
									"\t\telse{\n"+ 
									"\t\t\talert(\"输入的页索引无效！\");\n"+ 
									"\t\t\tdocument.all['",UniqueID,"$_pageinput'].select();\n"+ 
									"\t\t\treturn false;\n"+ "\t\t}\n"+"\t}\n"+"</script>"};
				string strScript=String.Concat(arrScript);

				// Registration is keyed by this control's type and "checkinput" + UniqueID, so a
				// second call with the same key is skipped.
				if(!this.Page.ClientScript.IsClientScriptBlockRegistered(this.GetType(), "checkinput"+UniqueID) )
				{
					this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "checkinput"+UniqueID , strScript);
				}
			}
			
			// The base call keeps the normal pre-render processing of the Table and its children
			// after the script step.
			base.OnPreRender(e);
		}

		/// <summary>
		/// 响应 Click 回发事件, 引发 OnPageChanged 事件。
		/// </summary>
		protected override void RaisePostBackEvent(string eventArgument)
		{
			// Each argument comes from a link or the Go script rendered by this control; every
			// case writes through the CurrentPageIndex setter, which clamps the result to
			// 1..PageCount.
			switch (eventArgument)
			{
				case "_Go": 
					try
					{
						// Reads the page box by its form name. A missing or non-numeric value
						// makes int.Parse throw, the empty catch swallows it, and the index stays
						// as it was; a number out of range such as 99 with 5 pages is clamped to
						// 5.
						CurrentPageIndex=int.Parse(Page.Request.Form[this.UniqueID + "$_pageinput"]);
					}
					catch
					{
					}
					break;
				case "_Home": 
					CurrentPageIndex = 1;
					break;
				case "_Last":
					CurrentPageIndex = PageCount;
					break;
				case "_Next": 
					// The getter returns an already-clamped value, so on the last page Next
					// computes PageCount + 1 and the setter brings it back to PageCount.
					CurrentPageIndex = CurrentPageIndex + 1;
					break;
				case "_Prev": 
					CurrentPageIndex = CurrentPageIndex - 1;
					break;
			}
			// Defaults to 1 and reads the index inside a try, so PageChanged is still raised with
			// some index even if the getter throws.
			int currentpageindex=1;
			try 
			{
				currentpageindex=CurrentPageIndex;
			}
			catch 
			{
			}
			OnPageChanged(new PageChangedEventArgs(currentpageindex));
		}

		protected override void Render(HtmlTextWriter output)
		{
			// A hidden pager writes nothing at all, not even an empty table.
			if(this.Visible)
			{
				#region "Add css property"
				//Set the table's property
				if(CellPadding>0)
					output.AddAttribute(HtmlTextWriterAttribute.Cellpadding,CellPadding.ToString());
				else
					output.AddAttribute(HtmlTextWriterAttribute.Cellpadding,"0");

				// As with cellpadding, a non-positive value is written as "0" instead of being
				// left out, so browser default spacing never applies.
				if(CellSpacing>0)
					output.AddAttribute(HtmlTextWriterAttribute.Cellspacing,CellSpacing.ToString());
				else
					output.AddAttribute(HtmlTextWriterAttribute.Cellspacing,"0");

				if(this.Width!=Unit.Empty)
					output.AddAttribute(HtmlTextWriterAttribute.Width,this.Width.ToString());

				if(this.Height!=Unit.Empty)
					output.AddAttribute(HtmlTextWriterAttribute.Height,this.Height.ToString());

				if(this.ToolTip!="")
					output.AddAttribute(HtmlTextWriterAttribute.Title,this.ToolTip);

				if(HorizontalAlign.ToString()!="NotSet")
					output.AddAttribute(HtmlTextWriterAttribute.Align,HorizontalAlign.ToString());

				if(TabIndex!=0)
					output.AddAttribute(HtmlTextWriterAttribute.Tabindex,TabIndex.ToString());

				// Font settings go through GetStyleString, which returns null when no font styling
				// is set.
				output.AddAttribute(HtmlTextWriterAttribute.Style,GetStyleString());

				if(CssClass!="")
					output.AddAttribute(HtmlTextWriterAttribute.Class,CssClass);

				//set the border-style
				if(BorderStyle.ToString()!="NotSet")
					output.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle,BorderStyle.ToString());

				//set the border-width
				if(BorderWidth!=Unit.Empty)
					output.AddStyleAttribute(HtmlTextWriterStyle.BorderWidth,BorderWidth.ToString());

				//set the border-color
				if(BorderColor!=Color.Empty)
					output.AddStyleAttribute(HtmlTextWriterStyle.BorderColor,ColorTranslator.ToHtml(BorderColor));

				//set the back-color
				if(BackColor!=Color.Empty)
					output.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, ColorTranslator.ToHtml(BackColor));

				//set the back-image
				if(BackImageUrl!="")
					output.AddStyleAttribute(HtmlTextWriterStyle.BackgroundImage,"url('"+BackImageUrl+"')");
				#endregion

				// Attributes and style attributes queued above are consumed by this
				// RenderBeginTag, so they land on the table element; each later element needs its
				// own attributes queued just before its begin tag.
				output.RenderBeginTag(HtmlTextWriterTag.Table);

				output.RenderBeginTag(HtmlTextWriterTag.Tr);                    
				// When infotext is false no summary cell is written and the navigation cell is the
				// only cell in the row.
				if(infotext)
				{

					//set the table's color
					if (ForeColor != Color.Empty) 
						output.AddStyleAttribute(HtmlTextWriterStyle.Color,ColorTranslator.ToHtml(ForeColor));

					output.RenderBeginTag(HtmlTextWriterTag.Td);

					// The numbers are written with their NumberColor inside font tags.
					// CurrentPageIndex and PageCount show the clamped index and the rounded-up
					// count, so 25 records at 10 per page on the last page display 3/3.
					output.Write("共有记录<font color="+ColorTranslator.ToHtml(NumberColor)+"> " + RecordCount + " </font>条&nbsp;&nbsp;每页显示<font color="+ColorTranslator.ToHtml(NumberColor)+"> " + PageSize + " </font>条&nbsp;&nbsp;当前第<font color="+ColorTranslator.ToHtml(NumberColor)+"> " + CurrentPageIndex + "/" + PageCount + " </font>页");

					output.RenderEndTag();
				}				

				// These attributes belong to the navigation cell opened next, so its contents
				// align right regardless of the summary cell.
				output.AddAttribute(HtmlTextWriterAttribute.Align,"right");

				//set the table's color
				if (ForeColor != Color.Empty) 
					output.AddStyleAttribute(HtmlTextWriterStyle.Color,ColorTranslator.ToHtml(ForeColor));
				
				output.RenderBeginTag(HtmlTextWriterTag.Td);
				if(stepbutton)
				{
					// On the first page, or when the control is disabled, Home gets only a
					// disabled attribute and no href, so it renders as an inactive anchor.
					// Otherwise its href posts back "_Home" to RaisePostBackEvent.
					if (CurrentPageIndex == 1 || !Enabled) 
					{
						output.AddAttribute(HtmlTextWriterAttribute.Disabled, "true");
					}
					else
					{
						output.AddAttribute(HtmlTextWriterAttribute.Href,"JavaScript:" + Page.ClientScript.GetPostBackEventReference(this, "_Home"));
					}
					output.RenderBeginTag(HtmlTextWriterTag.A);                    
					output.Write("首页");
					output.RenderEndTag();
                    
					output.Write("&nbsp;&nbsp;");
					if (CurrentPageIndex == 1 || !Enabled) 
					{
						output.AddAttribute(HtmlTextWriterAttribute.Disabled, "true");
					}
					else
					{
						output.AddAttribute(HtmlTextWriterAttribute.Href,"JavaScript:" +Page.ClientScript.GetPostBackEventReference(this, "_Prev"));
					}
				
					output.RenderBeginTag(HtmlTextWriterTag.A);

					output.Write("上一页");
					output.RenderEndTag();
                    
					output.Write("&nbsp;&nbsp;");
					// Next and Last are inactive on the final page and also when PageCount is 0,
					// where CurrentPageIndex still reads 1 and would not equal PageCount.
					if (CurrentPageIndex == PageCount || PageCount == 0 || !Enabled) 
					{
						output.AddAttribute(HtmlTextWriterAttribute.Disabled, "true");
					}
					else
					{
						output.AddAttribute(HtmlTextWriterAttribute.Href,"JavaScript:" + Page.ClientScript.GetPostBackEventReference(this, "_Next"));
					}
					output.RenderBeginTag(HtmlTextWriterTag.A);

					output.Write("下一页");
					output.RenderEndTag();
                    
					output.Write("&nbsp;&nbsp;");
					if (CurrentPageIndex == PageCount || PageCount == 0 || !Enabled) 
					{
						output.AddAttribute(HtmlTextWriterAttribute.Disabled, "true");
					}
					else
					{
						output.AddAttribute(HtmlTextWriterAttribute.Href,"JavaScript:" + Page.ClientScript.GetPostBackEventReference(this, "_Last"));
					}
					output.RenderBeginTag(HtmlTextWriterTag.A);

					output.Write("尾页");
					output.RenderEndTag();
				}
				if(jumpbutton)
				{
					output.Write("&nbsp;&nbsp;转到");

					// The box and Go button are disabled whenever PageCount is 1 or less, which is
					// exactly when OnPreRender skips registering the check script, so an enabled
					// Go button always has its function.
					if(PageCount<=1 || !Enabled)
					{
						output.AddAttribute(HtmlTextWriterAttribute.Disabled,"true");
					}
					// The box is prefilled with the current, clamped page number.
					output.AddAttribute(HtmlTextWriterAttribute.Value,CurrentPageIndex.ToString());
					// This id and name are what RaisePostBackEvent reads from Request.Form and
					// what the client script looks up; changing the suffix requires changing both.
					output.AddAttribute(HtmlTextWriterAttribute.Id,UniqueID+"$_pageinput");
					output.AddAttribute(HtmlTextWriterAttribute.Name,UniqueID+"$_pageinput");
					if(InputWidth!=Unit.Empty)
						output.AddStyleAttribute(HtmlTextWriterStyle.Width,InputWidth.ToString());

					if(InputHeight!=Unit.Empty)
						output.AddStyleAttribute(HtmlTextWriterStyle.Height,InputHeight.ToString());

					if(InputForeColor!= Color.Empty)
						output.AddStyleAttribute(HtmlTextWriterStyle.Color,ColorTranslator.ToHtml(InputForeColor));

					if(InputBorderColor!= Color.Empty)
						output.AddStyleAttribute(HtmlTextWriterStyle.BorderColor,ColorTranslator.ToHtml(InputBorderColor));

					if(InputBgColor!= Color.Empty)
						output.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor,ColorTranslator.ToHtml(InputBgColor));

					if(InputBorder!=Unit.Empty)
						output.AddStyleAttribute(HtmlTextWriterStyle.BorderWidth,InputBorder.ToString());

					// No type attribute is written here, so the input takes the HTML default text
					// type.
					output.RenderBeginTag(HtmlTextWriterTag.Input);
					output.RenderEndTag();

					output.Write("页");	

					if(PageCount<=1 || !Enabled)
					{
						output.AddAttribute(HtmlTextWriterAttribute.Disabled,"true");
					}
					output.AddAttribute(HtmlTextWriterAttribute.Value,ButtonText);
					// A plain button does not submit the form by itself; the postback happens only
					// when the check function accepts the typed number and calls __doPostBack with
					// "_Go".
					output.AddAttribute(HtmlTextWriterAttribute.Type,"button");
					output.AddAttribute(HtmlTextWriterAttribute.Id,UniqueID+"$_Go");
					// The function name uses ClientID, the same suffix OnPreRender uses when it
					// defines doCheck_, so each pager calls its own copy.
					output.AddAttribute(HtmlTextWriterAttribute.Onclick,"javascript:doCheck_"+ClientID+"('"+UniqueID+"$_pageinput');");

					if(ButtonWidth!=Unit.Empty)
						output.AddStyleAttribute(HtmlTextWriterStyle.Width,ButtonWidth.ToString());

					if(ButtonHeight!=Unit.Empty)
						output.AddStyleAttribute(HtmlTextWriterStyle.Height,ButtonHeight.ToString());

					if(ButtonBorder!=Unit.Empty)
						output.AddStyleAttribute(HtmlTextWriterStyle.BorderWidth,ButtonBorder.ToString());

					if(ButtonBorderColor!= Color.Empty)
						output.AddStyleAttribute(HtmlTextWriterStyle.BorderColor,ColorTranslator.ToHtml(ButtonBorderColor));

					if(ButtonBgColor!= Color.Empty)
						output.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor,ColorTranslator.ToHtml(ButtonBgColor));

					if(ButtonForeColor!= Color.Empty)
						output.AddStyleAttribute(HtmlTextWriterStyle.Color,ColorTranslator.ToHtml(ButtonForeColor));

					if(ButtonFontSize!=Unit.Empty)
						output.AddStyleAttribute(HtmlTextWriterStyle.FontSize,ButtonFontSize.ToString());

					output.RenderBeginTag(HtmlTextWriterTag.Input);
					output.RenderEndTag();

				}
				// These three end tags close, in order, the navigation cell, the row and the
				// table.
				output.RenderEndTag();
				output.RenderEndTag();
				output.RenderEndTag();
			}
		}

		/// <summary>
		/// Builds inline CSS from Font: size 12pt with Bold gives "font-size:12pt;
		/// font-weight:bold;". Only one text-decoration is written, chosen in the order overline,
		/// underline, strikeout.
		/// </summary>
		private string GetStyleString() 
		{
			string strStyle="";
			if(Font!=null)
			{
				if(!(Font.Size==FontUnit.Empty))
					strStyle+="font-size:"+Font.Size.ToString()+";";

				if(Font.Bold)
					strStyle+=" font-weight:bold;";

				if(Font.Italic)
					strStyle+=" font-style:italic;";

				if(Font.Overline)
					strStyle+=" text-decoration:overline;";
				else if(Font.Underline)
					strStyle+=" text-decoration:underline;";
				else if(Font.Strikeout)
					strStyle+=" text-decoration:line-through;";
			}

			// Returns null instead of an empty string when no font setting applies.
			if(strStyle!="")
				return strStyle;
			else
				return null;
		}

		#endregion
	}
}
