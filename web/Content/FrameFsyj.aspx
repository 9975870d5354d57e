<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.FrameFsyj" %>
<%@ Register TagPrefix="sky" Namespace="SkySword.Web.UI" Assembly="Stubs" %>
<html>
<head><meta charset="utf-8"><title>复审意见</title></head>
<body>
	<sky:PowerDataGrid id="MyDataGrid" runat="server" AutoGenerateColumns="False">
		<Columns>
			<asp:BoundColumn DataField="图审编号" HeaderText="图审编号" />
			<asp:BoundColumn DataField="项目名称" HeaderText="项目名称" />
			<asp:BoundColumn DataField="建设单位" HeaderText="建设单位" />
			<asp:BoundColumn DataField="审查意见" HeaderText="审查意见" />
		</Columns>
	</sky:PowerDataGrid>
</body>
</html>
