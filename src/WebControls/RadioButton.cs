using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace Zenrato.WebControls
{
	/// <summary>
	/// Description:Like the original radio button of asp.net ,be able to postback. But you can write check or radio on Value property (use string).
	/// </summary>
	[ToolboxData("<{0}:RadioButton runat=server></{0}:RadioButton>")]
	public class RadioButton: System.Web.UI.WebControls.RadioButton ,IPostBackDataHandler 
	{
		public RadioButton() 
		{
			
		}

		/// <summary>
		/// Builds the value posted for this button by joining UniqueID and the "value" attribute,
		/// so buttons sharing a group still post distinct values. For example, UniqueID "ctl1" with
		/// value "a" gives "ctl1_a". Without the attribute it is just UniqueID.
		/// </summary>
		private string Value
		{
			get
			{
				string v = Attributes["value"];
				if(v==null)
					v = UniqueID;
				else
					v = UniqueID + "_" + v;
				return v;
			}
		}
		private bool isMore=false;
		/// <summary>
		/// if check mode is more. True will interpret as CheckBox
		/// </summary>
		public bool IsMore 
		{
			get
			{
				return isMore;
			}
			set
			{
				isMore=value;
			}
		}

		protected override void Render(HtmlTextWriter output)
		{
			RenderInputTag( output );
		}
		
		private void RenderInputTag(HtmlTextWriter htw)
		{
			// base tag
			htw.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);

			if(IsMore)
				htw.AddAttribute(HtmlTextWriterAttribute.Type,"checkbox");
			else
				htw.AddAttribute(HtmlTextWriterAttribute.Type,"radio");

			// The name is GroupName, not UniqueID, so the browser treats buttons with the same
			// GroupName as one group and posts only the selected value under that key.
			htw.AddAttribute(HtmlTextWriterAttribute.Name, GroupName);
			htw.AddAttribute(HtmlTextWriterAttribute.Value, Value);
			
			// add status
			if (Checked)
				htw.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
			if (!Enabled)
				htw.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
			
			// Add postback code
			string onClickValue = Attributes["onclick"];
			if (AutoPostBack == true) 
			{
				if(onClickValue == null)
					onClickValue = string.Empty;
				// The postback call goes after any existing onclick script, so that script runs
				// first.
				onClickValue = onClickValue + Page.ClientScript.GetPostBackEventReference(this, string.Empty);

				htw.AddAttribute(HtmlTextWriterAttribute.Onclick, onClickValue);
				htw.AddAttribute("language", "javascript");
			}
			else 
			{
				if (onClickValue != null)
					htw.AddAttribute(HtmlTextWriterAttribute.Onclick, onClickValue);
			}

			// misc
			if (AccessKey.Length > 0)
				htw.AddAttribute(HtmlTextWriterAttribute.Accesskey, AccessKey);

			if (TabIndex != 0) 
				htw.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString(NumberFormatInfo.InvariantInfo));

			htw.RenderBeginTag(HtmlTextWriterTag.Input);

			htw.RenderEndTag();
		}

		#region IPostBackDataHandler Members

		/// <summary>
		/// Checkbox mode never raises CheckedChanged.
		/// </summary>
		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
			if(!IsMore)
				OnCheckedChanged(EventArgs.Empty);
		}

		/// <summary>
		/// In checkbox mode Checked follows whether this box's value was posted under GroupName.
		/// </summary>
		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			bool changed=false;
			
			if(!IsMore)
			{				
				string key=postCollection[GroupName];

				// Returns true only when this button becomes checked. Unchecking returns false, so
				// only the newly selected button raises CheckedChanged.
				if(key!=null && key==Value)
				{
					if(!Checked)
					{
						Checked = true;
						changed = true;
					}
				}
				else
				{
					if(Checked)
						Checked = false;
				}
			}
			else
			{
				string[] keys=postCollection.GetValues(GroupName);
				Checked = keys!=null && Array.IndexOf(keys,Value)>=0;
			}

			return changed;
		}

		#endregion
	}
}
