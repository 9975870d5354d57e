<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.Content_Admin2" %>
<%@ Register TagPrefix="sky" Namespace="SkySword.Web.UI" Assembly="Stubs" %>
<html>
<head><meta charset="utf-8"><title>信息管理</title></head>
<body>
	<form id="Form1" runat="server">
		<asp:Label id="Label_Depts" runat="server" Text="部门：" /><asp:DropDownList id="ddl_Depts" runat="server" AutoPostBack="True" />
		栏目：<asp:DropDownList id="drpNode" runat="server" AutoPostBack="True" />
		<asp:PlaceHolder id="PlaceHolder1" runat="server">
			标题：<asp:TextBox id="TB_info_biaoti" runat="server" />
			来源：<asp:TextBox id="TB_info_from" runat="server" />
		</asp:PlaceHolder>
		发布日期：<asp:TextBox id="TB_News_DateB" runat="server" /> 至 <asp:TextBox id="TB_News_DateE" runat="server" />
		<asp:ImageButton id="IB_Submit" runat="server" AlternateText="查询" />
		<a href="#" onclick="window.open('ContentEdit_SLgg.aspx?InfoType=<%= InfoType %>');return false;"><asp:Image id="Image_Add" runat="server" AlternateText="新增信息" /></a>
		<sky:PowerDataGrid id="MyDataGrid" runat="server" AutoGenerateColumns="False">
			<Columns>
				<asp:BoundColumn DataField="ContentID" HeaderText="编号" />
				<asp:TemplateColumn HeaderText="审核"><ItemTemplate><asp:CheckBox id="CheckBox_Verify" runat="server" Checked='<%# Convert.ToString(Eval("info_status")) == "1" %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:HyperLinkColumn DataTextField="info_biaoti" DataNavigateUrlField="ContentID" DataNavigateUrlFormatString="Content_View4.aspx?id={0}" Target="_blank" HeaderText="标题" />
				<asp:BoundColumn DataField="info_fabushijian" HeaderText="发布日期" DataFormatString="{0:yyyy-MM-dd}" />
				<asp:TemplateColumn HeaderText="编辑"><ItemTemplate><a href='ContentEdit_SLgg.aspx?CONTENTID=<%# Eval("ContentID") %>&amp;InfoType=<%# Server.UrlEncode(InfoType) %>' target="_blank">编辑</a></ItemTemplate></asp:TemplateColumn>
				<asp:ButtonColumn Text="删除" CommandName="Delete" HeaderText="删除" />
			</Columns>
		</sky:PowerDataGrid>
		<asp:Button id="BtnVerify" runat="server" Text="更新审核状态" />
	</form>
</body>
</html>
