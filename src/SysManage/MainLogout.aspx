<%@ Page Language="C#" Inherits="SysManage_MainLogout" %>
<html>
<head><meta charset="utf-8" /><title>退出系统</title></head>
<body>
<p align="center">您已退出系统或尚未登录。</p>
<p align="center"><a href="sLogin.aspx">重新登录</a></p>
</body>
</html>
