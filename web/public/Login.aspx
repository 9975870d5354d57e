<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.Login" %>
<html>
<head><meta charset="utf-8"><title>登录</title></head>
<body>
	<form id="Form1" runat="server">
		<p>用户名：<asp:TextBox id="txtLoginName" runat="server" /></p>
		<p>密　码：<asp:TextBox id="txtPassword" runat="server" TextMode="Password" /></p>
		<asp:Button id="btnLogin" runat="server" Text="登录" />
		<asp:Label id="lblMessage" runat="server" />
	</form>
</body>
</html>
