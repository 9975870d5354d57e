<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.ContentViewYjAll" %>
<html>
<head><meta charset="utf-8"><title>评优公示</title></head>
<frameset rows="50%,50%">
	<frame name="yjgs" src="ContentListYjgs.aspx" />
	<frame name="yjgs_bd" src="ContentListYjgs_Bd.aspx" />
</frameset>
</html>
