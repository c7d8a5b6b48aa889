/*
 * Generates a digit captcha and checks the answer against the session. Render writes a lone img
 * tag whose src is the current page's query string plus a GetVaild parameter. When the page is
 * then requested with that parameter, OnLoad builds a random digit string and passes it to
 * getImage, which stores it in the session and draws it. OnLoad then writes the drawing as a GIF
 * and ends the response. Validate compares user input with the stored code and clears it on a
 * match, and every instance in a session shares that one stored code.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Security.Cryptography;

namespace Zenrato.WebControls
{
	[ToolboxBitmap(typeof(Valider))]
	[DefaultProperty("Length")]
	public class Valider :Table
	{
		public Valider()
		{
			// rnd is fixed per instance and appended to every image src this control renders, so
			// the image URL differs between page instances.
			rand = new Random();
			rnd  = rand.NextDouble();
			imageurl  = "?GetVaild="+rnd;
			imagealign = ImageAlign.NotSet;
			incline = true;
			background = BackgroundStyle.randomLine;
			length = 4;
		}

		/// <summary>
		/// Keyed by the type's full name, so all Valider controls in one session read and overwrite
		/// the same slot. The getter returns null without a context or session, and the setter then
		/// does nothing.
		/// </summary>
		private string sessionCode
		{
			get
			{
				HttpContext context = HttpContext.Current;
				if (context == null || context.Session == null)
				{
					return null;
				}
				return context.Session[typeof(Valider).FullName] as string;
			}
			set
			{
				HttpContext context = HttpContext.Current;
				if (context != null && context.Session != null)
				{
					context.Session[typeof(Valider).FullName] = value;
				}
			}
		}
		
		private int length;
		[Category("数据"),DefaultValue(4),Browsable(true),Description("验证码长度")]
		public int Length
		{
			get { return length;}
			set { length = value;}
		}

		/// <summary>
		/// Set only here in the constructor and exposed read-only through BackImageUrl; Render
		/// builds its own src and never reads this field.
		/// </summary>
		private string imageurl;
		/// <summary>
		/// 验证码图片的URL
		/// </summary>
		[Category("布局"),Browsable(false),ReadOnly(true),Description("验证码图片的URL")]
		public override string BackImageUrl
		{
			get{ return imageurl;}
		}

		private ImageAlign imagealign;
		/// <summary>
		/// 验证码图片的对齐方式
		/// </summary>
		[Category("布局"),Browsable(true),Description("验证码图片的对齐方式")]
		public ImageAlign ImageAlign
		{
			get { return imagealign;}
			set { imagealign = value;}
		}
		
		private Random rand;
		private double rnd;

		private bool incline;
		/// <summary>
		/// 验证码文字是否随机倾斜
		/// </summary>
		[Category("外观"),Browsable(true),Description("验证码文字是否随机倾斜")]
		public bool Incline
		{
			get { return incline;}
			set { incline = value;}
		}

		/// <summary>
		/// 枚举只有两个元素，背景纯白或者随机产生一定数量的白色干扰线
		/// </summary>
		public enum BackgroundStyle{none = 1,randomLine = 2};
		private BackgroundStyle  background;
		/// <summary>
		/// 枚举只有两个元素，背景纯白或者随机产生一定数量的白色干扰线
		/// </summary>
		[Category("外观"),Browsable(true),Description("验证码背景样式")]
		public BackgroundStyle Background
		{
			get {return background;}
			set {background = value;}
		}

		/// <summary>
		/// 以下属性均被设不可见属性
		/// </summary>
		[Browsable(false),Bindable(false)]
		public override Unit Width
		{
			// Only getters are overridden in this group, so assignments still reach the base
			// setters, but every read through these properties returns the fixed value shown.
			get {
				return Unit.Empty;
			}
		}
		
		[Browsable(false),Bindable(false)]
		public override Unit Height
		{
			get {
				return Unit.Empty;
			}
		}

		[Bindable(false),Browsable(false)]
		public override HorizontalAlign HorizontalAlign
		{
			get {
				return HorizontalAlign.NotSet;
			}
		}
		
		[Bindable(false),Browsable(false)]
		public override string Caption
		{
			get {
				return string.Empty;
			}
		}
		
		[Browsable(false),Bindable(false)]
		public override TableCaptionAlign CaptionAlign
		{
			get {return TableCaptionAlign.NotSet;}
		}
		
		[Bindable(false),Browsable(false)]
		public override int CellPadding
		{
			get {return 0;}
		}
		
		[Bindable(false),Browsable(false)]
		public override int CellSpacing
		{
			get {return 0;}
		}

		[Bindable(false),Browsable(false)]
		public override GridLines GridLines
		{
			get {return GridLines.None;}
		}
		
		[Bindable(false),Browsable(false)]
		public override string AccessKey
		{
			get {return string.Empty;}
		}
		
		[Bindable(false),Browsable(false)]
		public override bool Enabled
		{
			get {return true;}
		}
		
		[Browsable(false),Bindable(false)]
		public override bool EnableViewState
		{
			get {return false;}
		}

		[Browsable(false),Bindable(false)]
		public override short TabIndex
		{
			get {return 0;}
		}

		[Bindable(false),Browsable(false)]
		public override TableRowCollection Rows
		{
			// Returns null, so code that reads Rows from this control gets no collection.
			get {return null;}
		}

		/// <summary>
		/// 重载Render
		/// 此控件实际上就是一个Image
		/// </summary>
		protected override void Render(HtmlTextWriter output)
		{
			// Only an img element is emitted, never table markup. Attributes must be added before
			// RenderBeginTag, because the writer applies pending attributes to the next tag it
			// opens.
			if (Visible)
			{
				if (imagealign!=ImageAlign.NotSet)
					output.AddAttribute(HtmlTextWriterAttribute.Align,imagealign.ToString());
				if (BorderColor!=Color.Empty)
					output.AddStyleAttribute(HtmlTextWriterStyle.BorderColor,System.Drawing.ColorTranslator.ToHtml(BorderColor));
				if (BorderStyle!=BorderStyle.NotSet)
					output.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle,BorderStyle.ToString());
				if (BorderWidth!=Unit.Empty)
					output.AddStyleAttribute(HtmlTextWriterStyle.BorderWidth,BorderWidth.ToString());
				if (CssClass!=string.Empty)
					output.AddAttribute(HtmlTextWriterAttribute.Class,CssClass);
				if (ToolTip!=string.Empty)
					output.AddAttribute(HtmlTextWriterAttribute.Title,ToolTip);
				if (ID!=string.Empty)
					output.AddAttribute(HtmlTextWriterAttribute.Id,ID);
				try
				{
					// Url.Query keeps its leading '?', so existing parameters survive: "?id=5"
					// becomes "?id=5&GetVaild=0.37…". A src of only a query string resolves to the
					// same page, whose OnLoad then serves the image.
					if (HttpContext.Current.Request.Url.Query!=null&&HttpContext.Current.Request.Url.Query!="")
					{
						output.AddAttribute(HtmlTextWriterAttribute.Src,HttpContext.Current.Request.Url.Query+"&GetVaild="+rnd);
					}
					else
					{
						output.AddAttribute(HtmlTextWriterAttribute.Src,"?GetVaild="+rnd);
					}
				}
				catch
				{
					// Used when there is no current context or request, as at design time; the src
					// then carries only the GetVaild parameter.
					output.AddAttribute(HtmlTextWriterAttribute.Src,"?GetVaild="+rnd);
				}
				output.RenderBeginTag(HtmlTextWriterTag.Img);
				output.RenderEndTag();
			}
		}

		/// <summary>
		/// 实现，GetVaild在HttpContext::Current.Request.QueryString被提交时，动态创建验证码图片
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			try
			{
				// Only image requests, those with a non-empty GetVaild value, take this branch;
				// ordinary page loads pass through untouched.
				if (HttpContext.Current.Request.QueryString["GetVaild"]!=null&&HttpContext.Current.Request.QueryString["GetVaild"]!="")
				{
					string s = "";
					int i;
					using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
					{
						byte[] buffer = new byte[1];
						// Length sets the digit count; zero or a negative value leaves s empty.
						for (int j=0;j<length;j++)
						{
							do
							{
								rng.GetBytes(buffer);
							}
							while (buffer[0] >= 252);
							i = buffer[0] % 9;
							s = s + i;
						}
					}

					// Clearing drops any page output already buffered, so the response body holds
					// only the GIF bytes; End then stops further page processing.
					HttpContext.Current.Response.Clear();
					HttpContext.Current.Response.ContentType = "image/gif";
					// getImage stores s in the session before drawing, so the code is recorded
					// even if drawing later fails.
					using (Bitmap image = getImage(s))
					{
						image.Save(Page.Response.OutputStream,ImageFormat.Gif);
					}
					HttpContext.Current.Response.End();
				}
			}
			catch(Exception ex)
			{
				// Any exception raised while building or writing the image has its message written
				// into the response.
				Page.Response.Write(ex.Message);
			}
		}
		
		/// <summary>
		/// 验证方法，参数为代表验证码的值
		/// </summary>
		/// <param name="input">字符串</param>
		public bool Validate(string input)
		{
			// Null or empty input never matches, so a missing session code cannot be matched by
			// submitting nothing. A matched code is cleared, so each code passes once.
			if(input!=null&&input!=string.Empty&&input==sessionCode)
			{
				sessionCode = null;
				return true;
			}
			else
			{
				return false;
			}
		}
        
		/// <summary>
		/// 验证方法，参数为TextBox
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		public bool Validate(TextBox input)
		{
			// Follows the same rule as the string overload, reading the box's Text; a matched code
			// is cleared, so it passes only once.
			if(input.Text!=string.Empty&&input.Text==sessionCode)
			{
				sessionCode = null;
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// 验证码字符串
		/// </summary>
		public string ValidCode
		{
			// Null before any image has been generated in this session and again after a
			// successful Validate.
			get {return sessionCode;}
		}
		#region 可以修改private System.Drawing.Bitmap getImage(string s)方法来实现验证码图片背景，字体属性的控制

		private Bitmap getImage(string s)
		{
			sessionCode = s;
			Bitmap img = new Bitmap(1,1);
			int width,height;
			
			//估算验证码字符串的最大长宽
			Font f;
			// Uses the control's Font name and size where set, otherwise Georgia and 14 pixels;
			// the size unit is converted by getGraphicsUnit.
			if(Font.Name!=string.Empty&&Font.Size!=FontUnit.Empty)
			{
				f = new Font(Font.Name,(float)Font.Size.Unit.Value,getGraphicsUnit(Font.Size.Unit.Type));
			}
			else
			{
				if(Font.Name!=string.Empty)
				{
					f = new Font(Font.Name,14,GraphicsUnit.Pixel);
				}
				else
				{
					if(Font.Size!=FontUnit.Empty)
					{
						f = new Font("Georgia",(float)Font.Size.Unit.Value,getGraphicsUnit(Font.Size.Unit.Type));
					}
					else
					{
						f = new Font("Georgia", 14, GraphicsUnit.Pixel);
					}
				}
			}
			Graphics graphics = Graphics.FromImage(img);
			// Measures on a 1x1 bitmap only to learn the text size; the casts truncate, so 57.8
			// pixels becomes 57.
			width = (int)graphics.MeasureString(s,f).Width;
			height = (int)graphics.MeasureString(s,f).Height;
			graphics.Dispose();
			
			//生成估算了长宽的空图形
			Bitmap first = img;
			// The canvas is 9 pixels wider than the measured text; the scaled copy of the 1x1
			// bitmap is then wiped by Clear.
			img = new Bitmap(first,new Size(width+9, height));
			first.Dispose();
			graphics = Graphics.FromImage(img);
			//背景色
			if(BackColor!=Color.Empty)
			{
				graphics.Clear(BackColor);
			}
			else
			{
				graphics.Clear(Color.White);
			}

			#region 修改此处绘制验证码１）字体属性 ２）文字倾斜处理 ３）背景

			graphics.TextRenderingHint=TextRenderingHint.AntiAlias;
			Random random = new Random();
			//干扰线
			if(background==BackgroundStyle.randomLine)
			{
				// Each line has channels from 200 to 254 (the upper bound of Next is exclusive),
				// so lines stay light, and their ends fall within the top 20 pixel rows.
				for(int i = 0;i < random.Next(100); i++)
				{
					using (Pen pen = new Pen(Color.FromArgb(random.Next(200,255),random.Next(200,255),random.Next(200,255)),2))
					{
						graphics.DrawLine(pen,random.Next(width),random.Next(20),random.Next(width),random.Next(20));
					}
				}
			}

			//验证码字符的颜色和倾斜度是随机的
			if(incline==true)//字符倾斜
			{
				float angle;
				for (int i=0;i<s.Length;i++)
				{
					// Each angle is the difference of two draws from 0 to 9, so it lies between -9
					// and 9 degrees. Rotation is about the image origin, and ResetTransform after
					// each character keeps angles from adding up.
					angle = random.Next(10)-random.Next(10);
					graphics.RotateTransform(angle,MatrixOrder.Append);
					// With no ForeColor, each character gets its own dark colour with channels
					// from 0 to 99.
					using (SolidBrush brush = new SolidBrush(ForeColor!=Color.Empty?ForeColor:Color.FromArgb(random.Next(100),random.Next(100),random.Next(100))))
					{
						// Characters sit 10 pixels apart whatever the font size.
						graphics.DrawString(s[i].ToString(),f,brush,i*10,0);
					}
					graphics.ResetTransform();
				}
			}
			else
			{
				// Without incline the whole string is drawn once in a single colour.
				using (SolidBrush brush = new SolidBrush(ForeColor!=Color.Empty?ForeColor:Color.FromArgb(random.Next(100),random.Next(100),random.Next(100))))
				{
					graphics.DrawString(s,f,brush,0,0);
				}
			}
			#endregion

			graphics.Flush();
			graphics.Dispose();
			f.Dispose();
			// The caller owns the returned bitmap; OnLoad disposes it through its using block.
			return img;
		}

		/// <summary>
		/// Maps the font size unit by its meaning. Pixels, and units that GDI+ has no match for, draw as pixels.
		/// </summary>
		private static GraphicsUnit getGraphicsUnit(UnitType type)
		{
			switch(type)
			{
				case UnitType.Point:
					return GraphicsUnit.Point;
				case UnitType.Inch:
					return GraphicsUnit.Inch;
				case UnitType.Mm:
					return GraphicsUnit.Millimeter;
				// Em, Ex, Percentage and Pixel all fall here, so for those units the Value is
				// drawn as that many pixels.
				default:
					return GraphicsUnit.Pixel;
			}
		}

		#endregion
	}
}
