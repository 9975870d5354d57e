<%@ Page Language="C#" %>
<html>
<head><meta charset="utf-8"><title>错误</title></head>
<body>
	<p>您没有访问此页面的权限，或请求的参数无效。</p>
	<p><a href="Login.aspx">登录</a></p>
</body>
</html>
