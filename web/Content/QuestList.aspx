<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.QuestList" %>
<%@ Register TagPrefix="sky" Namespace="SkySword.Web.UI" Assembly="Stubs" %>
<html>
<head><meta charset="utf-8"><title>常见问题管理</title></head>
<body>
	<form id="Form1" runat="server">
		<a href="#" onclick="window.open('Questions.aspx');return false;">新增问题</a>
		<sky:PowerDataGrid id="MyDataGrid" runat="server" AutoGenerateColumns="False">
			<Columns>
				<asp:BoundColumn DataField="QuestionID" HeaderText="编号" />
				<asp:BoundColumn DataField="Questions" HeaderText="问题" />
				<asp:HyperLinkColumn Text="编辑" DataNavigateUrlField="QuestionID" DataNavigateUrlFormatString="Questions.aspx?questionid={0}" Target="_blank" HeaderText="编辑" />
				<asp:ButtonColumn Text="删除" CommandName="Delete" HeaderText="删除" />
			</Columns>
		</sky:PowerDataGrid>
	</form>
</body>
</html>
