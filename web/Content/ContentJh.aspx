<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.ContentJh" %>
<html>
<head><meta charset="utf-8"><title>登记信息</title></head>
<body>
	<form id="Form1" runat="server">
		<h4>代理人</h4>
		<p>是否本地人：<asp:RadioButton id="rbSfbds" runat="server" GroupName="Sfbzhj" Text="是" /><asp:RadioButton id="rbSfbdf" runat="server" GroupName="Sfbzhj" Text="否" /></p>
		<p>姓名：<asp:TextBox id="txtXm" runat="server" /> 身份证号：<asp:TextBox id="txtSfz" runat="server" /></p>
		<p>出生日期：<asp:TextBox id="txtYear" runat="server" />年<asp:TextBox id="txtMonth" runat="server" />月<asp:TextBox id="txtDay" runat="server" />日</p>
		<p>婚姻状况：<asp:DropDownList id="drHyzk" runat="server"><asp:ListItem>未婚</asp:ListItem><asp:ListItem>已婚</asp:ListItem><asp:ListItem>离异</asp:ListItem><asp:ListItem>丧偶</asp:ListItem></asp:DropDownList></p>
		<p>常住地址：<asp:TextBox id="txtCzdz" runat="server" /> 联系电话：<asp:TextBox id="txtLxdh" runat="server" /></p>
		<p>省份：<asp:TextBox id="txtSf" runat="server" /> 地区：<asp:TextBox id="txtDq" runat="server" /> 派出所：<asp:TextBox id="txtPcs" runat="server" /></p>
		<h4>委托人</h4>
		<p>是否本地人：<asp:RadioButton id="rbSfbds2" runat="server" GroupName="Sfbzhj2" Text="是" /><asp:RadioButton id="rbSfbdf2" runat="server" GroupName="Sfbzhj2" Text="否" /></p>
		<p>姓名：<asp:TextBox id="txtXm2" runat="server" /> 身份证号：<asp:TextBox id="txtSfz2" runat="server" /></p>
		<p>出生日期：<asp:TextBox id="txtYear2" runat="server" />年<asp:TextBox id="txtMonth2" runat="server" />月<asp:TextBox id="txtDay2" runat="server" />日</p>
		<p>婚姻状况：<asp:DropDownList id="drHyzk2" runat="server"><asp:ListItem>未婚</asp:ListItem><asp:ListItem>已婚</asp:ListItem><asp:ListItem>离异</asp:ListItem><asp:ListItem>丧偶</asp:ListItem></asp:DropDownList></p>
		<p>常住地址：<asp:TextBox id="txtCzdz2" runat="server" /> 联系电话：<asp:TextBox id="txtLxdh2" runat="server" /></p>
		<p>省份：<asp:TextBox id="txtSf2" runat="server" /> 地区：<asp:TextBox id="txtDq2" runat="server" /> 派出所：<asp:TextBox id="txtPcs2" runat="server" /></p>
		<asp:Button id="btnOk" runat="server" Text="确定" />
	</form>
</body>
</html>
