<%@ Page Language="C#" Inherits="adminZ_WebMessagebox" %>
<html>
<head><meta charset="utf-8" /><title>提示信息</title></head>
<body>
<p align="center"><asp:Label ID="LabMessage" runat="server" /></p>
<p align="center"><a href="sLogin.aspx">返回登录</a></p>
</body>
</html>
