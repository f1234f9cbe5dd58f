// 页面控件声明（由页面 Edit.aspx 中的 runat="server" 控件对应）
public partial class SysManage_admin_Edit
{
    protected global::System.Web.UI.WebControls.Label TableTit;
    protected global::System.Web.UI.WebControls.Label AdminId;
    protected global::System.Web.UI.WebControls.TextBox TxtCoName;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea TxtEditChip;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea TxtShowSub;
    protected global::System.Web.UI.HtmlControls.HtmlInputText TxtLoginCode;
}
