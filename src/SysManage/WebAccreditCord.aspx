<%@ Page Language="C#" Inherits="SysManage_WebAccreditCord" %>
<html>
<head><meta charset="utf-8" /><title>授权码</title></head>
<body>
<form id="Form1" runat="server">
<p>本机地址 <asp:Label ID="LabLocal_Addr" runat="server" /> 主机名 <asp:Label ID="LabServer_Name" runat="server" /></p>
<table>
<tr><td>用户名称</td><td><asp:TextBox ID="TxtUserName" runat="server" /></td></tr>
<tr><td>地址</td><td><asp:TextBox ID="TxtLocal_Addr" runat="server" /></td></tr>
<tr><td>主机名</td><td><asp:TextBox ID="TxtServer_Name" runat="server" /></td></tr>
<tr><td>用户数量</td><td><asp:TextBox ID="TxtUser_Number" runat="server" /></td></tr>
<tr><td>开始日期</td><td><asp:TextBox ID="TxtUser_StartDate" runat="server" /></td></tr>
<tr><td>结束日期</td><td><asp:TextBox ID="TxtUser_EndDate" runat="server" /></td></tr>
<tr><td>模块</td><td><asp:CheckBox ID="ChkTmsysUser" runat="server" Text="Tm" />
<asp:CheckBox ID="ChkD3sysUser" runat="server" Text="D3" />
<asp:CheckBox ID="ChkP3sysUser" runat="server" Text="P3" /></td></tr>
<tr><td>授权码</td><td><asp:TextBox ID="TxtLoginCord" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
</table>
<p><asp:Button ID="ButLoginCord" runat="server" Text="生成" OnClick="LoginCord_Click" />
<input type="button" id="CmdCancel" runat="server" value="返回" /></p>
</form>
</body>
</html>
