// 页面控件声明（由页面 sLogin.aspx 中的 runat="server" 控件对应）
public partial class SysManage_sLogin
{
    protected global::System.Web.UI.HtmlControls.HtmlInputText TxtUsername;
    protected global::System.Web.UI.HtmlControls.HtmlInputPassword TxtPassword;
}
