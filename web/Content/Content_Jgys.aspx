<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.Content_Jgys" %>
<html>
<head><meta charset="utf-8"><title>竣工验收</title></head>
<body>
	<table border="1">
		<tr><th>项目名称</th><td><%= Xmmc %></td></tr>
		<tr><th>工程地址</th><td><%= Xmdz %></td></tr>
		<tr><th>所属地区</th><td><%= Ssdq %></td></tr>
		<tr><th>绿地类别</th><td><%= Ldlb %></td></tr>
		<tr><th>验收类型</th><td><%= Yslx %></td></tr>
		<tr><th>开工日期</th><td><%= Kgrq %></td></tr>
		<tr><th>竣工日期</th><td><%= Jgrq %></td></tr>
		<tr><th>建设单位</th><td><%= Jsdw %></td></tr>
		<tr><th>施工单位</th><td><%= Sgdw %></td></tr>
		<tr><th>规划绿地面积</th><td><%= Chldmj %></td></tr>
		<tr><th>实建绿地面积</th><td><%= Sjldmj %></td></tr>
		<tr><th>验收占地面积</th><td><%= Yszdmj %></td></tr>
		<tr><th>验收绿地率</th><td><%= Ysldl %></td></tr>
	</table>
</body>
</html>
