<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.FrameFsyjView" %>
<html>
<head><meta charset="utf-8"><title>复审意见</title></head>
<frameset rows="100%">
	<frame name="list" src="FrameFsyj.aspx" />
</frameset>
</html>
