/*
 * Handles the management login form. Page_Load stores the client address in session and builds the
 * connection on every request. The login button passes the id-plus-password string through
 * ClsEncrypt.EncryptToNum and hands the result, with the already open connection, to
 * SystemItemClass.System_Login. The returned code chooses a redirect to the message page or to
 * admin_super.aspx.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;

using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Web.UI.WebControls;

public partial class SysManage_sLogin : System.Web.UI.Page
{
    //定义数据库连接
    OleDbConnection myConnection;
    protected void Page_Load(object sender, EventArgs e)
    {
        string strIP = Request.UserHostAddress;
        Session["MagnageClientIP"] = strIP;
        myConnection = new OleDbConnection(Application["MySqlConn"].ToString());
    }
    protected void CmdLongin_Click(object sender, EventArgs e)
    {
        try
        {
            myConnection.Open();
            string  AdminId = TxtUsername.Value.Trim();
            // The value sent for checking is the trimmed id followed by the trimmed password. For
            // example, id "admin" and password "123" give "admin123"; the registration page builds
            // its stored value in the same id-then-password order.
            string password = AdminId + TxtPassword.Value.Trim();
            if (password == "")
            {
                Response.Redirect("WebMessagebox.aspx?MessageStr=0", false);
            }
            string strManageLevel = System.Configuration.ConfigurationSettings.AppSettings["ManageLevel"].ToString();
            ClsEncrypt f_Encrypt = new ClsEncrypt();
            string NewPWD = f_Encrypt.EncryptToNum(password, "01234567","1");
            SystemItemClass mySystemItem = new SystemItemClass();
            string actResult = mySystemItem.System_Login(this.Page,AdminId, NewPWD, true, myConnection);
            // A result other than the four listed cases issues no redirect. Redirect with false
            // does not end the response, so after every branch execution goes on to close the
            // connection and store SysTitle in session.
            switch (actResult)
            {
                case "0":   //用户不存在
                    Response.Redirect("WebMessagebox.aspx?MessageStr=0", false);
                    break;
                case "1":   //无效用户
                    Response.Redirect("WebMessagebox.aspx?MessageStr=1", false);
                    break;
                case "2"://密码不匹配；
                    Response.Redirect("WebMessagebox.aspx?MessageStr=2", false);
                    break;
                case "ok":   //正常登陆
                    Response.Redirect("admin_super.aspx", false);
                    
                    break;
            }
            myConnection.Close();
            Session["SysTitle"] = this.GetGlobalResourceObject("Resource", "SysTitle").ToString();

        }
        catch (Exception ex)
        {
            myConnection.Close();
            Response.Write("<script>alert('错误信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
    }
}
