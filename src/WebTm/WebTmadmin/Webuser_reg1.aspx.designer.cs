// 页面控件声明（由页面 Webuser_reg1.aspx 中的 runat="server" 控件对应）
namespace WebTm.WebTmadmin
{
    public partial class Webuser_reg1
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText AdminId;
        protected global::System.Web.UI.HtmlControls.HtmlInputText AdminName;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword password;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword chkpwd;
        protected global::System.Web.UI.HtmlControls.HtmlInputText email;
        protected global::System.Web.UI.HtmlControls.HtmlInputText moveTel;
        protected global::System.Web.UI.HtmlControls.HtmlInputText TxtTmUrlWinNoInfo;
        protected global::System.Web.UI.HtmlControls.HtmlInputText TxtD3UrlWinNoInfo;
        protected global::System.Web.UI.HtmlControls.HtmlInputText TxtP3UrlWinNoInfo;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton CmdCancel;
    }
}
