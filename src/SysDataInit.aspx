<%@ Page Language="C#" Inherits="SysDataInit" %>
<html>
<head><meta charset="utf-8" /><title>数据初始化</title></head>
<body>
<form id="Form1" runat="server">
<p>系统密码 <asp:TextBox ID="TxtSysPwd" runat="server" TextMode="Password" />
<asp:Button ID="ButDataInit" runat="server" Text="数据初始化" OnClick="ButDataInit_Click" OnClientClick="return confirm('清空全部公司资料？');" /></p>
</form>
</body>
</html>
