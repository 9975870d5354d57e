<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.Questions" %>
<%@ Register TagPrefix="lion" Namespace="Lion.Data.Library.HtmlEditor" Assembly="Stubs" %>
<html>
<head><meta charset="utf-8"><title>常见问题</title></head>
<body>
	<form id="Form1" runat="server">
		<p>问题：<asp:TextBox id="txQuestions" runat="server" Width="500px" /></p>
		<p>解答：<lion:HtmlEditor id="HtmlEditor1" runat="server" Rows="10" Columns="80" /></p>
		<asp:Button id="btnOK" runat="server" Text="保存" />
	</form>
</body>
</html>
