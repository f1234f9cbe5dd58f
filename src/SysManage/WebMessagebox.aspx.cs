/*
 * Shows a login refusal message chosen by the MessageStr query value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class adminZ_WebMessagebox : System.Web.UI.Page 
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Codes 0, 1 and 2 match System_Login's results; any other or missing value leaves
        // LabMessage unchanged.
        switch (Request.QueryString["MessageStr"])
        {
            case "0":   //用户不存在
                LabMessage.Text = "用户不存在！";
                break;
            case "1":   //无效用户
                LabMessage.Text = "无效用户！";
                break;
            case "2":   //密码不匹配
                LabMessage.Text = "密码不匹配！";
                break;
        }
    }
}
