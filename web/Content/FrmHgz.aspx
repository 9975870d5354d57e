<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.FrmHgz" %>
<%@ Register TagPrefix="sky" Namespace="SkySword.Web.UI" Assembly="Stubs" %>
<html>
<head><meta charset="utf-8"><title>审查合格证</title></head>
<body>
	<sky:PowerDataGrid id="MyDataGrid" runat="server" AutoGenerateColumns="False">
		<Columns>
			<asp:BoundColumn DataField="图审编号" HeaderText="图审编号" />
			<asp:BoundColumn DataField="项目名称" HeaderText="项目名称" />
			<asp:BoundColumn DataField="合格证号" HeaderText="合格证号" />
			<asp:BoundColumn DataField="发证日期" HeaderText="发证日期" DataFormatString="{0:yyyy-MM-dd}" />
		</Columns>
	</sky:PowerDataGrid>
</body>
</html>
