<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.Content_SgxkList" %>
<%@ Register TagPrefix="sky" Namespace="SkySword.Web.UI" Assembly="Stubs" %>
<html>
<head><meta charset="utf-8"><title>施工许可</title></head>
<body>
	<form id="Form1" runat="server">
		项目名称：<asp:TextBox id="TB_info_Product" runat="server" />
		<asp:ImageButton id="IB_Submit" runat="server" AlternateText="查询" />
		<sky:PowerDataGrid id="MyDataGrid" runat="server" AutoGenerateColumns="False">
			<Columns>
				<asp:BoundColumn DataField="id" HeaderText="编号" />
				<asp:HyperLinkColumn DataTextField="ProName" DataNavigateUrlField="id" DataNavigateUrlFormatString="Content_Sgxk.aspx?Id={0}" Target="_blank" HeaderText="项目名称" />
				<asp:BoundColumn DataField="Jsdw" HeaderText="建设单位" />
				<asp:BoundColumn DataField="rq" HeaderText="日期" DataFormatString="{0:yyyy-MM-dd}" />
			</Columns>
		</sky:PowerDataGrid>
	</form>
</body>
</html>
