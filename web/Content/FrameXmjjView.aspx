<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.FrameXmjjView" %>
<html>
<head><meta charset="utf-8"><title>项目简介</title></head>
<body>
	<p>图审编号：<%= Tsbh %></p>
</body>
</html>
