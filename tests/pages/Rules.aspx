<%@ Page Language="C#" %>
<%-- Validators of each type and rule, two pagers (one with a font decoration) and a checkbox, for the rule tests. --%>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>Rules</title></head>
<body>
<form id="Form" runat="server">
	<z:WebPager ID="Underlined" runat="server" Font-Underline="true" RecordCount="50" />
	<z:WebPager ID="Other" runat="server" RecordCount="30" />
	<z:RadioButton ID="Box" runat="server" GroupName="Boxes" IsMore="true" />
	<asp:TextBox ID="IdCode" runat="server" />
	<z:Validator ID="IdCodeRule" runat="server" ControlToValidate="IdCode" FiledName="IdCode" Type="IDCode" />
	<asp:TextBox ID="Email" runat="server" />
	<z:Validator ID="EmailRule" runat="server" ControlToValidate="Email" FiledName="Email" Type="Email" />
	<asp:TextBox ID="Phone" runat="server" />
	<z:Validator ID="PhoneRule" runat="server" ControlToValidate="Phone" FiledName="Phone" Type="Phone" />
	<asp:TextBox ID="Mobile" runat="server" />
	<z:Validator ID="MobileRule" runat="server" ControlToValidate="Mobile" FiledName="Mobile" Type="Mobile" />
	<asp:TextBox ID="Url" runat="server" />
	<z:Validator ID="UrlRule" runat="server" ControlToValidate="Url" FiledName="Url" Type="Url" />
	<asp:TextBox ID="Date" runat="server" />
	<z:Validator ID="DateRule" runat="server" ControlToValidate="Date" FiledName="Date" Type="Date" />
	<asp:TextBox ID="Currency" runat="server" />
	<z:Validator ID="CurrencyRule" runat="server" ControlToValidate="Currency" FiledName="Currency" Type="Currency" />
	<asp:TextBox ID="Expression" runat="server" />
	<z:Validator ID="ExpressionRule" runat="server" ControlToValidate="Expression" FiledName="Expression" ValidationExpression="[a-z]+\d" />
	<asp:TextBox ID="Words" runat="server" />
	<z:Validator ID="WordsRule" runat="server" ControlToValidate="Words" FiledName="Words" ForbidKey="bad,evil" />
	<asp:TextBox ID="Password" runat="server" />
	<asp:TextBox ID="Confirm" runat="server" />
	<z:Validator ID="ConfirmRule" runat="server" ControlToValidate="Confirm" FiledName="Confirm" ControlToCompare="Password" />
	<asp:TextBox ID="Count" runat="server" />
	<z:Validator ID="CountRule" runat="server" ControlToValidate="Count" FiledName="Count" Type="Integer" ValueToCompare="10" Operator="GreaterThan" />
	<asp:TextBox ID="More" runat="server" />
	<z:Validator ID="MoreRule" runat="server" ControlToValidate="More" FiledName="More" Type="Integer" ControlToCompare="Count" Operator="GreaterThan" ErrorText="Not more than Count" />
	<asp:TextBox ID="Size" runat="server" />
	<z:Validator ID="SizeRule" runat="server" ControlToValidate="Size" FiledName="Size" MinSize="3" MaxSize="5" />
	<asp:TextBox ID="Digits" runat="server" />
	<z:Validator ID="DigitsRule" runat="server" ControlToValidate="Digits" FiledName="Digits" Type="Integer" Text="Type digits" ErrorText="Digits only" ValidText="OK"
		CssClass="tip" CssClass_OnError="tip-error" Control_CssClass_OnError="input-error" />
	<asp:Button ID="Check" runat="server" Text="Check" />
</form>
</body>
</html>
