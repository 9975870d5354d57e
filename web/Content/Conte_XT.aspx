<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.Conte_XT" %>
<html>
<head><meta charset="utf-8"><title>最新信息</title></head>
<body>
	<asp:DataList id="dlYhxt" runat="server">
		<ItemTemplate>
			<a href='<%# strPage %>?Id=<%# Eval("id") %>' target="_blank"><%# Eval("ProName") %></a>
			<span><%# strTemp %></span><%# Ckeckrq(Eval("rq")) ? " <b>今日</b>" : "" %>
		</ItemTemplate>
	</asp:DataList>
</body>
</html>
