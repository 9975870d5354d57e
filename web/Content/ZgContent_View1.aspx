<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.ZgContent_View1" %>
<html>
<head><meta charset="utf-8"><title><%= biaoTi %></title></head>
<body>
	<h3><%= biaoTi %></h3>
	<p>来源：<%= From %> 发布时间：<%= Time %> 浏览：<%= Click %></p>
	<div><%= neiRong %></div>
</body>
</html>
