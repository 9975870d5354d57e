<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.Content_Yhgl" %>
<html>
<head><meta charset="utf-8"><title>绿化工程</title></head>
<body>
	<table border="1">
		<tr><th>项目名称</th><td><%= Xmmc %></td></tr>
		<tr><th>造价</th><td><%= Zj %></td></tr>
		<tr><th>面积</th><td><%= Mj %></td></tr>
		<tr><th>开始日期</th><td><%= Ksrq %></td></tr>
		<tr><th>结束日期</th><td><%= Jsrq %></td></tr>
		<tr><th>养护单位</th><td><%= Yhdw %></td></tr>
		<tr><th>法人代表</th><td><%= Frdb %></td></tr>
		<tr><th>负责人</th><td><%= Fzr %></td></tr>
		<tr><th>现场负责人</th><td><%= Xcfzr %></td></tr>
	</table>
</body>
</html>
