// 页面控件声明（由页面 WebMessagebox.aspx 中的 runat="server" 控件对应）
public partial class adminZ_WebMessagebox
{
    protected global::System.Web.UI.WebControls.Label LabMessage;
}
