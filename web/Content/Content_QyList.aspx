<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.Content_QyList" %>
<%@ Register TagPrefix="sky" Namespace="SkySword.Web.UI" Assembly="Stubs" %>
<html>
<head><meta charset="utf-8"><title>企业信息</title></head>
<body>
	<form id="Form1" runat="server">
		企业名称：<asp:TextBox id="TB_info_Product" runat="server" />
		<asp:ImageButton id="IB_Submit" runat="server" AlternateText="查询" />
		<sky:PowerDataGrid id="MyDataGrid" runat="server" AutoGenerateColumns="False">
			<Columns>
				<asp:BoundColumn DataField="id" HeaderText="编号" />
				<asp:HyperLinkColumn DataTextField="qymc" DataNavigateUrlField="id" DataNavigateUrlFormatString="Content_Qy.aspx?Id={0}" Target="_blank" HeaderText="企业名称" />
				<asp:BoundColumn DataField="qyxz" HeaderText="企业性质" />
				<asp:BoundColumn DataField="frxm" HeaderText="法人" />
			</Columns>
		</sky:PowerDataGrid>
	</form>
</body>
</html>
