<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.ContentViewYjgs" %>
<html>
<head><meta charset="utf-8"><title><%= xmmc %></title></head>
<body>
	<h3><%= xmmc %></h3>
	<table id="tlXmjl" runat="server" border="1">
		<tr><th>项目名称</th><td><%= xmmc %></td><th>项目类型</th><td><%= xmtype %></td></tr>
		<tr><th>建设单位</th><td><%= jsdw %></td><th>申报单位</th><td><%= sbdw %></td></tr>
		<tr><th>结果</th><td><%= jxlx %></td><th>奖项名称</th><td><%= jxmc %></td></tr>
		<tr id="trYj" runat="server">
			<td id="tdZj1" runat="server">造价（万元）</td><td id="tdZj2" runat="server"><span runat="server"><%= zj %></span></td>
			<td id="tdMj1" runat="server">建筑面积（平方米）</td><td id="tdMj2" runat="server"><%= mj %></td>
		</tr>
		<tr><th>公示类型</th><td><%= gstype %></td><th>审核日期</th><td><%= shrq %></td></tr>
		<tr><th>公示日期</th><td colspan="3"><%= gsrq %></td></tr>
	</table>
	<table id="Table1" runat="server" border="1">
		<tr><th>项目名称</th><td><%= QcXmmc %></td><th>奖项等级</th><td><%= QcJsdw %></td></tr>
		<tr><th>申报单位</th><td><%= QcSbdw %></td><th>奖项名称</th><td><%= QcJxmc %></td></tr>
		<tr><th>结果</th><td><%= QcJxlx %></td><th>审核日期</th><td><%= QcShrq %></td></tr>
		<tr><th>公示日期</th><td colspan="3"><%= QcGsrq %></td></tr>
	</table>
	<table id="tlLsyj" runat="server" border="1">
		<tr><th>项目名称</th><td><%= LsXmmc %></td><th>建设单位</th><td><%= LsJsdw %></td></tr>
		<tr><th>申报单位</th><td><%= LsSbdw %></td><th>奖项名称</th><td><%= LsJxmc %></td></tr>
		<tr><th>结果</th><td><%= LsJxlx %></td><th>审核日期</th><td><%= LsShrq %></td></tr>
		<tr id="trLsyj" runat="server">
			<td id="tdLsyjZj1" runat="server">造价（万元）</td><td id="tdLsyjZj2" runat="server"><span runat="server"><%= Lszj %></span></td>
			<td id="tdLsyjMj1" runat="server">建筑面积（平方米）</td><td id="tdLsyjMj2" runat="server"><%= Lsmj %></td>
		</tr>
		<tr><th>公示日期</th><td colspan="3"><%= LsGsrq %></td></tr>
	</table>
</body>
</html>
