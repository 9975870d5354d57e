<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.ContentViewQcyj" %>
<html>
<head><meta charset="utf-8"><title>区长优秀建设项目</title></head>
<body>
	<table border="1">
		<tr><th>项目名称</th><td><%= xmmc %></td></tr>
		<tr><th>奖项等级</th><td><%= jsdw %></td></tr>
		<tr><th>申报单位</th><td><%= sbdw %></td></tr>
		<tr><th>奖项类型</th><td><%= jxlx %></td></tr>
		<tr><th>奖项名称</th><td><%= jxmc %></td></tr>
		<tr><th>审核日期</th><td><%= shrq %></td></tr>
	</table>
</body>
</html>
