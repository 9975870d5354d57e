<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.Content_list3" %>
<%@ Register TagPrefix="sky" Namespace="SkySword.Web.UI" Assembly="Stubs" %>
<html>
<head><meta charset="utf-8"><title>信息列表</title></head>
<body>
	<form id="Form1" runat="server">
		<img src="<%= ImgUrl %>" alt="" />
		<asp:PlaceHolder id="PlaceHolder1" runat="server">
			标题：<asp:TextBox id="TB_info_biaoti" runat="server" />
			来源：<asp:TextBox id="TB_info_from" runat="server" />
		</asp:PlaceHolder>
		发布日期：<asp:TextBox id="TB_News_DateB" runat="server" /> 至 <asp:TextBox id="TB_News_DateE" runat="server" />
		<asp:ImageButton id="IB_Submit" runat="server" AlternateText="查询" />
		<sky:PowerDataGrid id="MyDataGrid" runat="server" AutoGenerateColumns="False">
			<Columns>
				<asp:BoundColumn DataField="info_level" HeaderText="级别" />
				<asp:HyperLinkColumn DataTextField="info_biaoti" DataNavigateUrlField="ContentID" DataNavigateUrlFormatString="Content_View3.aspx?id={0}" Target="_blank" HeaderText="标题" />
				<asp:BoundColumn DataField="info_fabushijian" HeaderText="发布日期" DataFormatString="{0:yyyy-MM-dd}" />
			</Columns>
		</sky:PowerDataGrid>
	</form>
</body>
</html>
