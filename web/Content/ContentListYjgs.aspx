<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.ContentListYjgs" %>
<%@ Register TagPrefix="sky" Namespace="SkySword.Web.UI" Assembly="Stubs" %>
<html>
<head><meta charset="utf-8"><title>评优公示</title></head>
<body>
	<sky:PowerDataGrid id="MyDataGrid" runat="server" AutoGenerateColumns="False">
		<Columns>
			<asp:TemplateColumn HeaderText="项目名称"><ItemTemplate><a href='ContentViewYjgs.aspx?YjType=<%# Eval("type") %>&id=<%# Eval("id") %>' target="_blank"><%# Eval("xmmc") %></a></ItemTemplate></asp:TemplateColumn>
			<asp:BoundColumn DataField="shrq" HeaderText="审核日期" DataFormatString="{0:yyyy-MM-dd}" />
			<asp:BoundColumn DataField="jxmc" HeaderText="结果" />
		</Columns>
	</sky:PowerDataGrid>
</body>
</html>
