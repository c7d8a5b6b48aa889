<%@ Page Language="C#" %>
<script runat="server">
	void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack)
			Pager.RecordCount = 25;
	}

	void Pager_PageChanged(object src, Zenrato.WebControls.WebPager.PageChangedEventArgs e)
	{
		Message.Text = "PageChanged: " + e.NewPageIndex;
	}

	void Choice_CheckedChanged(object sender, EventArgs e)
	{
		Message.Text += "CheckedChanged: " + ((Control)sender).ID + " ";
	}

	void Submit_Click(object sender, EventArgs e)
	{
		Message.Text = "IsValid: " + Page.IsValid + ", Valider: " + Captcha.Validate(Code);
	}
</script>
<!DOCTYPE html>
<html>
<head runat="server">
	<meta charset="utf-8" />
	<title>Zenrato web controls</title>
</head>
<body>
	<form id="Form" runat="server">
		<z:WebPager ID="Pager" runat="server" OnPageChanged="Pager_PageChanged" />
		<p>
			<z:RadioButton ID="First" runat="server" GroupName="Choice" Checked="true" OnCheckedChanged="Choice_CheckedChanged" /> First
			<z:RadioButton ID="Second" runat="server" GroupName="Choice" AutoPostBack="true" OnCheckedChanged="Choice_CheckedChanged" /> Second
		</p>
		<p>
			Number: <asp:TextBox ID="Number" runat="server" />
			<z:Validator ID="NumberValidator" runat="server" ControlToValidate="Number" FiledName="Number" Type="Integer" ValidateEmptyText="true" />
		</p>
		<p>
			<z:Valider ID="Captcha" runat="server" />
			Code: <asp:TextBox ID="Code" runat="server" />
		</p>
		<p>
			<asp:Button ID="Submit" runat="server" Text="Submit" OnClick="Submit_Click" />
		</p>
		<p><asp:Label ID="Message" runat="server" EnableViewState="false" /></p>
	</form>
</body>
</html>
