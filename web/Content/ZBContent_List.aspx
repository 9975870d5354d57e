<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.ZBContent_List" %>
<%@ Register TagPrefix="sky" Namespace="SkySword.Web.UI" Assembly="Stubs" %>
<html>
<head><meta charset="utf-8"><title>审批公示</title></head>
<body>
	<sky:PowerDataGrid id="MyDataGrid" runat="server" AutoGenerateColumns="False">
		<Columns>
			<asp:BoundColumn DataField="项目名称" HeaderText="项目名称" />
			<asp:BoundColumn DataField="申请单位" HeaderText="申请单位" />
			<asp:BoundColumn DataField="审批事项" HeaderText="审批事项" />
			<asp:BoundColumn DataField="审批结果" HeaderText="审批结果" />
			<asp:BoundColumn DataField="公示日期" HeaderText="公示日期" DataFormatString="{0:yyyy-MM-dd}" />
		</Columns>
	</sky:PowerDataGrid>
</body>
</html>
