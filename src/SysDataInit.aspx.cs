/*
 * Wipes the application's data tables and resets the registration counter, behind a session check
 * and a configured password. Page_Load builds the connection from the application-wide connection
 * string and sends visitors without a SysAdminId session value to the logout page. The button
 * handler then reuses that connection to run each delete in turn, and finally sets NoMax in
 * T_CoSystem_Max back to zero.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;

using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Web.UI.WebControls;

public partial class SysDataInit : System.Web.UI.Page
{
    //定义数据库连接
    OleDbConnection myConnection;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The connection is built on every request, postbacks included, and Page_Load runs before
        // button events, so the click handler always finds it set.
        myConnection = new OleDbConnection(Application["MySqlConn"].ToString());
        if (Session["SysAdminId"] == null)//检查是否登录
        {
            Response.Redirect("SysManage/MainLogout.aspx");
            return;
        }
    }
    protected void ButDataInit_Click(object sender, EventArgs e)
    {
        // When the text box does not equal the SysDataInitPwd setting, the handler does nothing
        // and shows no message.
        if (TxtSysPwd.Text == System.Configuration.ConfigurationManager.AppSettings["SysDataInitPwd"])
        {
            try
            {
                myConnection.Open();

                // Each statement runs on its own with no transaction. An error stops the sequence,
                // so tables already emptied stay empty while the later ones keep their rows.
                OleDbCommand myCommand = new OleDbCommand("delete from tmWinManage   ", myConnection);
                myCommand.ExecuteNonQuery();
                myCommand = new OleDbCommand("delete from tmWin   ", myConnection);
                myCommand.ExecuteNonQuery();
                myCommand = new OleDbCommand("delete from TmType   ", myConnection);
                myCommand.ExecuteNonQuery();
                myCommand = new OleDbCommand("delete from TmNoWin   ", myConnection);
                myCommand.ExecuteNonQuery();
                myCommand = new OleDbCommand("delete from TmNoKJ   ", myConnection);
                myCommand.ExecuteNonQuery();
                myCommand = new OleDbCommand("delete from TmMoneyType   ", myConnection);
                myCommand.ExecuteNonQuery();
                myCommand = new OleDbCommand("delete from TmClassUser   ", myConnection);
                myCommand.ExecuteNonQuery();
                myCommand = new OleDbCommand("delete from TmClass   ", myConnection);
                myCommand.ExecuteNonQuery();
                myCommand = new OleDbCommand("delete from TmPlSetupAuto    ", myConnection);
                myCommand.ExecuteNonQuery();

                myCommand = new OleDbCommand("delete from T_MessageRecord   ", myConnection);
                myCommand.ExecuteNonQuery();
          
                myCommand = new OleDbCommand("delete from T_ManageLogin   ", myConnection);
                myCommand.ExecuteNonQuery();

                myCommand = new OleDbCommand("delete from SystemUsers   ", myConnection);
                myCommand.ExecuteNonQuery();
                myCommand = new OleDbCommand("delete from ManageAdmin_Helper   ", myConnection);
                myCommand.ExecuteNonQuery();
                myCommand = new OleDbCommand("delete from ManageAdmin   ", myConnection);
                myCommand.ExecuteNonQuery();
                myCommand = new OleDbCommand("delete from CTmSysUserLogin   ", myConnection);
                myCommand.ExecuteNonQuery();
                myCommand = new OleDbCommand("delete from CoSystem   ", myConnection);
                myCommand.ExecuteNonQuery();
                // With the counter at zero, the next registration increments it to 1, reads it
                // back and subtracts one. That gives NoMax 0 and class id "000".
                myCommand = new OleDbCommand("UPDATE T_CoSystem_Max SET  NoMax=0   ", myConnection);
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }
            catch (Exception ex)
            {
                myConnection.Close();
                // Single quotes and CRLF pairs in the message become spaces, so the text stays
                // inside the one-line quoted alert string.
                Response.Write("<script>alert('错误信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
            }
        }
     }
}
