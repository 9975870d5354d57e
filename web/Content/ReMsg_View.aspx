<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.ReMsg_View" %>
<html>
<head><meta charset="utf-8"><title>留言</title></head>
<body>
	<table border="1">
		<tr><th>留言人</th><td><%= sReName %></td></tr>
		<tr><th>电话</th><td><%= sRePhone %></td></tr>
		<tr><th>日期</th><td><%= sRedate %></td></tr>
		<tr><th>留言</th><td><%= sReMsg %></td></tr>
	</table>
</body>
</html>
