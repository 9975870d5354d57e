<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.Content_Sgxk" %>
<html>
<head><meta charset="utf-8"><title>施工许可</title></head>
<body>
	<table border="1">
		<tr><th>项目名称</th><td><%= Xmmc %></td></tr>
		<tr><th>项目地址</th><td><%= Xmdz %></td></tr>
		<tr><th>施工许可证号</th><td><%= Ghxkzh %></td></tr>
		<tr><th>所属地区</th><td><%= Ssdq %></td></tr>
		<tr><th>招标类型</th><td><%= Zblx %></td></tr>
		<tr><th>工程类别</th><td><%= Gclb %></td></tr>
		<tr><th>投资类型</th><td><%= Tzlx %></td></tr>
		<tr><th>工程概况</th><td><%= Gcqk %></td></tr>
		<tr><th>开工日期</th><td><%= Kgrq %></td></tr>
		<tr><th>竣工日期</th><td><%= Jgrq %></td></tr>
		<tr><th>建设单位</th><td><%= Jsdw %></td></tr>
		<tr><th>施工单位</th><td><%= Sgdw %></td></tr>
		<tr><th>绿化面积</th><td><%= Sjmj %></td></tr>
	</table>
</body>
</html>
