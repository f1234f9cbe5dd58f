<%@ Page Language="C#" Inherits="SysManage_WebTmProperty_Edit" %>
<html>
<head><meta charset="utf-8" /><title>生肖五行号码</title></head>
<body>
<form id="Form1" runat="server">
<table>
<tr><td>鼠</td><td><asp:TextBox ID="TDsx1" runat="server" Columns="40" /></td></tr>
<tr><td>牛</td><td><asp:TextBox ID="TDsx2" runat="server" Columns="40" /></td></tr>
<tr><td>虎</td><td><asp:TextBox ID="TDsx3" runat="server" Columns="40" /></td></tr>
<tr><td>兔</td><td><asp:TextBox ID="TDsx4" runat="server" Columns="40" /></td></tr>
<tr><td>龙</td><td><asp:TextBox ID="TDsx5" runat="server" Columns="40" /></td></tr>
<tr><td>蛇</td><td><asp:TextBox ID="TDsx6" runat="server" Columns="40" /></td></tr>
<tr><td>马</td><td><asp:TextBox ID="TDsx7" runat="server" Columns="40" /></td></tr>
<tr><td>羊</td><td><asp:TextBox ID="TDsx8" runat="server" Columns="40" /></td></tr>
<tr><td>猴</td><td><asp:TextBox ID="TDsx9" runat="server" Columns="40" /></td></tr>
<tr><td>鸡</td><td><asp:TextBox ID="TDsx10" runat="server" Columns="40" /></td></tr>
<tr><td>狗</td><td><asp:TextBox ID="TDsx11" runat="server" Columns="40" /></td></tr>
<tr><td>猪</td><td><asp:TextBox ID="TDsx12" runat="server" Columns="40" /></td></tr>
</table>
<p><asp:Button ID="ButData" runat="server" Text="保存生肖" OnClick="ButData_Click" /></p>
<table>
<tr><td>金</td><td><asp:TextBox ID="TDsx32" runat="server" Columns="40" /></td></tr>
<tr><td>木</td><td><asp:TextBox ID="TDsx33" runat="server" Columns="40" /></td></tr>
<tr><td>水</td><td><asp:TextBox ID="TDsx34" runat="server" Columns="40" /></td></tr>
<tr><td>火</td><td><asp:TextBox ID="TDsx35" runat="server" Columns="40" /></td></tr>
<tr><td>土</td><td><asp:TextBox ID="TDsx36" runat="server" Columns="40" /></td></tr>
</table>
<p><asp:Button ID="ButDataWX" runat="server" Text="保存五行" OnClick="ButDataWX_Click" /></p>
</form>
</body>
</html>
