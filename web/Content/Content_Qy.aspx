<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.Content_Qy" %>
<html>
<head><meta charset="utf-8"><title>企业信息</title></head>
<body>
	<table border="1">
		<tr><th>企业名称</th><td><%= Qymc %></td></tr>
		<tr><th>企业性质</th><td><%= Qyxz %></td></tr>
		<tr><th>企业分类</th><td><%= Qyfl %></td></tr>
		<tr><th>法人</th><td><%= Fr %></td></tr>
		<tr><th>详细地址</th><td><%= Xxdz %></td></tr>
		<tr><th>传真</th><td><%= Cz %></td></tr>
		<tr><th>联系人</th><td><%= Lxr %></td></tr>
		<tr><th>联系电话</th><td><%= LxrDh %></td></tr>
	</table>
</body>
</html>
