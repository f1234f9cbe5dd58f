// 页面控件声明（由页面 SysDataInit.aspx 中的 runat="server" 控件对应）
public partial class SysDataInit
{
    protected global::System.Web.UI.WebControls.TextBox TxtSysPwd;
}
