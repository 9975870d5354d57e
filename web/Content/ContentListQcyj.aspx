<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.ContentListQcyj" %>
<%@ Register TagPrefix="sky" Namespace="SkySword.Web.UI" Assembly="Stubs" %>
<html>
<head><meta charset="utf-8"><title>区长优秀建设项目</title></head>
<body>
	<form id="Form1" runat="server">
		项目名称：<asp:TextBox id="txtXmmc" runat="server" />
		申报单位：<asp:TextBox id="txtSbdw" runat="server" />
		<asp:ImageButton id="IB_Submit" runat="server" AlternateText="查询" />
		<sky:PowerDataGrid id="MyDataGrid" runat="server" AutoGenerateColumns="False">
			<Columns>
				<asp:HyperLinkColumn DataTextField="xmmc" DataNavigateUrlField="id" DataNavigateUrlFormatString="ContentViewQcyj.aspx?id={0}" Target="_blank" HeaderText="项目名称" />
				<asp:BoundColumn DataField="sbqy" HeaderText="申报单位" />
				<asp:BoundColumn DataField="jxmc" HeaderText="奖项名称" />
			</Columns>
		</sky:PowerDataGrid>
	</form>
</body>
</html>
