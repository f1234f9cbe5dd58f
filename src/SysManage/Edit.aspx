<%@ Page Language="C#" Inherits="SysManage_admin_Edit" %>
<html>
<head><meta charset="utf-8" /><title>公司设置</title></head>
<body>
<form id="Form1" runat="server">
<p>公司 <asp:Label ID="TableTit" runat="server" /> 管理员 <asp:Label ID="AdminId" runat="server" />
名称 <asp:TextBox ID="TxtCoName" runat="server" ReadOnly="true" /></p>
<p>EditChip<br /><textarea id="TxtEditChip" runat="server" rows="4" cols="60"></textarea></p>
<p>SubShow<br /><textarea id="TxtShowSub" runat="server" rows="4" cols="60"></textarea></p>
<p><asp:Button ID="ButData" runat="server" Text="保存" OnClick="ButData_Click" />
<input type="button" value="关闭" onclick="parent.EChipOver();" /></p>
<p>注册码 <input type="text" id="TxtLoginCode" runat="server" size="60" />
<asp:Button ID="ButLoginCode" runat="server" Text="注册" OnClick="ButLoginCode_Click" /></p>
</form>
</body>
</html>
