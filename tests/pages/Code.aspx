<%@ Page Language="C#" %>
<%-- Shows the session's captcha code to the tests; ?GetVaild=1 draws it in a pixel font size. --%>
<form runat="server">
	<z:Valider ID="Captcha" runat="server" Font-Size="20px" />
	<span id="Code"><%= Captcha.ValidCode %></span>
</form>
