<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.FromJrkb" %>
<html>
<head><meta charset="utf-8"><title>今日开标</title></head>
<body>
	<%= neiRong %>
</body>
</html>
