<%@ Page Language="C#" Inherits="WebTm.WebTmadmin.Webuser_reg1" %>
<html>
<head><meta charset="utf-8" /><title>公司注册</title></head>
<body>
<form id="Form1" runat="server">
<table>
<tr><td>帐号</td><td><input type="text" id="AdminId" runat="server" />
<a href="javascript:" onclick="document.getElementById('ChkFrame').src='../../SysManage/user_chkname.aspx?AdminId='+encodeURIComponent(document.getElementById('AdminId').value);">检查帐号</a></td></tr>
<tr><td>名称</td><td><input type="text" id="AdminName" runat="server" /></td></tr>
<tr><td>密码</td><td><input type="password" id="password" runat="server" /></td></tr>
<tr><td>确认密码</td><td><input type="password" id="chkpwd" runat="server" /></td></tr>
<tr><td>Email</td><td><input type="text" id="email" runat="server" /></td></tr>
<tr><td>电话</td><td><input type="text" id="moveTel" runat="server" /></td></tr>
<tr><td>Tm 开奖网址</td><td><input type="text" id="TxtTmUrlWinNoInfo" runat="server" /></td></tr>
<tr><td>D3 开奖网址</td><td><input type="text" id="TxtD3UrlWinNoInfo" runat="server" /></td></tr>
<tr><td>P3 开奖网址</td><td><input type="text" id="TxtP3UrlWinNoInfo" runat="server" /></td></tr>
</table>
<p><asp:Button ID="ButUserReg" runat="server" Text="注册" OnClick="ButUserReg_Click" />
<input type="button" id="CmdCancel" runat="server" value="返回" /></p>
<iframe id="ChkFrame" style="display:none"></iframe>
</form>
</body>
</html>
