<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.FramXMJJ" %>
<%@ Register TagPrefix="sky" Namespace="SkySword.Web.UI" Assembly="Stubs" %>
<html>
<head><meta charset="utf-8"><title>项目简介</title></head>
<body>
	<sky:PowerDataGrid id="MyDataGrid" runat="server" AutoGenerateColumns="False">
		<Columns>
			<asp:BoundColumn DataField="图审编号" HeaderText="图审编号" />
			<asp:HyperLinkColumn DataTextField="项目名称" DataNavigateUrlField="图审编号" DataNavigateUrlFormatString="FrameXmjjView.aspx?ID={0}" Target="_blank" HeaderText="项目名称" />
			<asp:BoundColumn DataField="建设单位" HeaderText="建设单位" />
		</Columns>
	</sky:PowerDataGrid>
</body>
</html>
