<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.ContentOA_view" %>
<html>
<head><meta charset="utf-8"><title>人大政协提案</title></head>
<body>
	<table border="1">
		<tr><th>序号</th><td><%= xh %></td><th>类别</th><td><%= lb %></td></tr>
		<tr><th>编号</th><td><%= bh %></td><th>代表</th><td><%= db %></td></tr>
		<tr><th>单位</th><td><%= dw %></td><th>联系电话</th><td><%= lxdh %></td></tr>
		<tr><th>建议事由</th><td colspan="3"><%= jysy %></td></tr>
		<tr><th>承办人</th><td><%= cbr %></td><th>日期</th><td><%= rq %></td></tr>
		<tr><th>处理结果</th><td colspan="3"><%= cljg %></td></tr>
		<tr><th>完成情况</th><td colspan="3"><%= wcqk %></td></tr>
		<tr><th>备注</th><td colspan="3"><%= bz %></td></tr>
		<% if (Link != null) { %><tr><th>附件</th><td colspan="3"><a href="<%= Link %>"><%= Title %></a></td></tr><% } %>
	</table>
</body>
</html>
