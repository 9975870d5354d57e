<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.EditJrkbFrame" %>
<html>
<head><meta charset="utf-8"><title>今日开标编辑</title></head>
<frameset rows="100%">
	<frame name="edit" src="Content_EditJrkb.aspx?<%= Request.QueryString %>" />
</frameset>
</html>
