<%@ Page Language="C#" Inherits="SysManage_sLogin" %>
<html>
<head><meta charset="utf-8" /><title>系统登录</title></head>
<body>
<form id="Form1" runat="server">
<table align="center">
<tr><td>用户名</td><td><input type="text" id="TxtUsername" runat="server" /></td></tr>
<tr><td>密码</td><td><input type="password" id="TxtPassword" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="CmdLongin" runat="server" Text="登录" OnClick="CmdLongin_Click" /></td></tr>
</table>
</form>
</body>
</html>
