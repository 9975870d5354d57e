<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelroRa.ContentEdit_SLgg" %>
<%@ Register TagPrefix="lion" Namespace="Lion.Data.Library.HtmlEditor" Assembly="Stubs" %>
<html>
<head><meta charset="utf-8"><title>信息编辑</title></head>
<body>
	<form id="Form1" runat="server" enctype="multipart/form-data">
		<p>标题：<asp:TextBox id="TextBox_info_biaoti" runat="server" Width="500px" /></p>
		<p>类别代码：<asp:TextBox id="TextBox_info_typecode" runat="server" /> 类别名称：<asp:TextBox id="TextBox_info_typename" runat="server" /></p>
		<p>来源：<asp:TextBox id="TextBox_info_from" runat="server" /> 作者：<asp:TextBox id="TextBox_info_zuozhe" runat="server" /> 排序：<asp:TextBox id="TextBox_info_index" runat="server" /></p>
		<p>级别：<asp:DropDownList id="DropDownList_info_level" runat="server" /> 审核人：<asp:DropDownList id="DropDownList_info_admin" runat="server" /></p>
		<p>发布时间：<asp:TextBox id="TextBox_info_fabushijian" runat="server" /> 截止时间：<asp:TextBox id="TextBox_info_jiezhishijian" runat="server" /></p>
		<p>模板：<asp:DropDownList id="DDL_Temp" runat="server" AutoPostBack="True"><asp:ListItem Value="">请选择模板</asp:ListItem></asp:DropDownList>
			<asp:LinkButton id="LinkButton_useTemplate" runat="server" Text="套用模板" /></p>
		<p>内容：<lion:HtmlEditor id="HtmlEditor1" runat="server" Rows="15" Columns="80" /></p>
		<p>图片：<input type="file" id="inFile" runat="server" /> <asp:Button id="Button1" runat="server" Text="上传" />
			<asp:Image id="UploadImg" runat="server" AlternateText="图片" /></p>
		<asp:Button id="Bt_Save" runat="server" Text="保存" />
	</form>
</body>
</html>
