// 页面控件声明（由页面 WebAccreditCord.aspx 中的 runat="server" 控件对应）
public partial class SysManage_WebAccreditCord
{
    protected global::System.Web.UI.HtmlControls.HtmlInputButton CmdCancel;
    protected global::System.Web.UI.WebControls.Label LabLocal_Addr;
    protected global::System.Web.UI.WebControls.Label LabServer_Name;
    protected global::System.Web.UI.WebControls.TextBox TxtUserName;
    protected global::System.Web.UI.WebControls.TextBox TxtLocal_Addr;
    protected global::System.Web.UI.WebControls.TextBox TxtServer_Name;
    protected global::System.Web.UI.WebControls.TextBox TxtUser_Number;
    protected global::System.Web.UI.WebControls.TextBox TxtUser_StartDate;
    protected global::System.Web.UI.WebControls.TextBox TxtUser_EndDate;
    protected global::System.Web.UI.WebControls.CheckBox ChkTmsysUser;
    protected global::System.Web.UI.WebControls.CheckBox ChkD3sysUser;
    protected global::System.Web.UI.WebControls.CheckBox ChkP3sysUser;
    protected global::System.Web.UI.WebControls.TextBox TxtLoginCord;
}
