<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.ReMsg_Admin" %>
<%@ Register TagPrefix="sky" Namespace="SkySword.Web.UI" Assembly="Stubs" %>
<html>
<head><meta charset="utf-8"><title>留言管理</title></head>
<body>
	<form id="Form1" runat="server">
		<h3><%= Title %></h3>
		<sky:PowerDataGrid id="MyDataGrid" runat="server" AutoGenerateColumns="False">
			<Columns>
				<asp:BoundColumn DataField="id" HeaderText="编号" />
				<asp:HyperLinkColumn DataTextField="ReName" DataNavigateUrlField="id" DataNavigateUrlFormatString="ReMsg_View.aspx?id={0}" Target="_blank" HeaderText="留言人" />
				<asp:BoundColumn DataField="ReDate" HeaderText="日期" DataFormatString="{0:yyyy-MM-dd}" />
				<asp:TemplateColumn HeaderText="删除"><ItemTemplate><asp:LinkButton runat="server" CommandName="Delete" Text="删除" OnClientClick="return confirm('确定要删除吗？');" /></ItemTemplate></asp:TemplateColumn>
			</Columns>
		</sky:PowerDataGrid>
	</form>
</body>
</html>
