<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.ContentOA" %>
<%@ Register TagPrefix="sky" Namespace="SkySword.Web.UI" Assembly="Stubs" %>
<html>
<head><meta charset="utf-8"><title><%= TypeName %></title></head>
<body>
	<h3><%= TypeName %></h3>
	<sky:PowerDataGrid id="MyDataGrid" runat="server" AutoGenerateColumns="False">
		<Columns>
			<asp:BoundColumn DataField="XH" HeaderText="序号" />
			<asp:HyperLinkColumn DataTextField="JYSY" DataNavigateUrlField="contentID" DataNavigateUrlFormatString="ContentOA_view.aspx?ID={0}" Target="_blank" HeaderText="案由" />
			<asp:BoundColumn DataField="DB" HeaderText="代表" />
			<asp:BoundColumn DataField="RQ" HeaderText="日期" DataFormatString="{0:yyyy-MM-dd}" />
		</Columns>
	</sky:PowerDataGrid>
</body>
</html>
