<%@ Page Language="C#" Inherits="SysManage_admin_super" %>
<html>
<head><meta charset="utf-8" /><title>系统管理</title>
<style>.Td_LineState_Yes { color: green; } #EditFrame { display: none; width: 100%; height: 360px; }</style>
<script type="text/javascript">
function light_bar(row, state) {
    if (state == 'clk') row.lit = !row.lit;
    row.style.backgroundColor = row.lit ? '#ffcc99' : (state == 'ovr' ? '#eeeeee' : '');
}
function show_more(arg, e) {
    var f = document.getElementById('EditFrame');
    f.src = 'Edit.aspx?' + arg;
    f.style.display = 'block';
}
function EChipOver() {
    var f = document.getElementById('EditFrame');
    f.style.display = 'none';
    f.src = 'about:blank';
}
function Pwd_Edit() { return confirm('口令还原到‘123456’？'); }
function PwdAll_Edit() { return confirm('该公司全部管理及会员口令还原到‘123456’？'); }
function Admin_Delete() { return confirm('删除该公司及其全部资料？'); }
function Do_Select() {
    var v = function (id) { return encodeURIComponent(document.getElementById(id).value); };
    location = 'admin_super.aspx?User_Start=' + v('User_Start') + '&Select_Tj=' + v('Select_Tj')
        + '&Select_Order=' + v('Select_Order') + '&AdminLevel=' + v('AdminLevel');
}
</script>
</head>
<body>
<form id="Form1" runat="server">
<p><a href="MainLogout.aspx">退出</a> | <a href="../WebTm/WebTmadmin/Webuser_reg1.aspx">公司注册</a> |
<a href="WebAccreditCord.aspx">授权码</a> | <a href="WebTmProperty_Edit.aspx">生肖五行号码</a> |
<a href="../SysDataInit.aspx">数据初始化</a></p>
<p><asp:Label ID="TableTit" runat="server" Text="公司管理员" />
<select id="User_Start" runat="server"><option value="">全部</option><option value="0">启动</option><option value="1">停用</option></select>
<select id="Select_Tj" runat="server"><option value="1">建立日期</option><option value="2">最后登录</option><option value="3">帐号</option><option value="4">名称</option></select>
<select id="Select_Order" runat="server"><option value="1">升序</option><option value="2">降序</option></select>
级别 <input type="text" id="AdminLevel" size="2" value="0" />
<input type="button" value="查询" onclick="Do_Select();" />
第 <select id="DDPage" runat="server" onserverchange="DDPage_SelectedIndexChanged" onchange="this.form.submit();"></select>
页 / 共 <asp:Label ID="ContSumPage" runat="server" /> 页</p>
<table id="TableA" runat="server" border="1" cellspacing="0">
<tr><th>名称</th><th>帐号</th><th>独占</th><th>下属</th><th>会员</th><th>信用</th><th>信用余</th><th>IP</th><th>Email</th><th>电话</th>
<th>建立</th><th>最后登录</th><th>状态</th><th>启停</th><th>独占</th><th>还原</th><th>全原</th><th>删除</th></tr>
</table>
<iframe id="EditFrame"></iframe>
<p>字符串 <asp:TextBox ID="TxtInit" runat="server" /> <asp:Button ID="ButED" runat="server" Text="加密解密" OnClick="ButED_Click" />
<asp:Button ID="Button2" runat="server" Text="加密" OnClick="Button2_Click" />
<asp:Button ID="Button5" runat="server" Text="解密" OnClick="Button5_Click" /><br />
加密 <asp:TextBox ID="TxtEncrypt" runat="server" Columns="60" /> 解密 <asp:TextBox ID="TxtDecryptor" runat="server" /></p>
<p><asp:Button ID="Button1" runat="server" Text="登录记录" OnClick="Button1_Click" />
<asp:Button ID="Button3" runat="server" Text="登录记录(0)" OnClick="Button3_Click" />
<asp:Button ID="Button4" runat="server" Text="Session 时间" OnClick="Button4_Click" /> <asp:TextBox ID="TextBox1" runat="server" Columns="4" />
<asp:Button ID="ButPwd" runat="server" Text="重新加密全部密码" OnClick="ButPwd_Click" OnClientClick="return confirm('重新加密全部密码？');" /></p>
<p>公司 <asp:TextBox ID="TxtCono" runat="server" /> <asp:Button ID="Sub_Chip" runat="server" Text="补充游戏资料" OnClick="Sub_Chip_Click" /></p>
<table id="TableB" runat="server" border="1" cellspacing="0">
<tr><th>SysId</th><th>UserId</th><th>UserNo</th><th>IP</th><th>登录时间</th><th>Key</th></tr>
</table>
</form>
</body>
</html>
