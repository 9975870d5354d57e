<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.FramCsyjView" %>
<html>
<head><meta charset="utf-8"><title>初审意见</title></head>
<frameset rows="100%">
	<frame name="list" src="FramCsyj.aspx" />
</frameset>
</html>
