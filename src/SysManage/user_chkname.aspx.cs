/*
 * Answers a username availability check. It counts CoSystem rows whose CoNo equals the AdminId
 * query value, then writes an alert saying the name is free when the count is zero and taken
 * otherwise.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Data.OleDb;

public partial class SysManage_user_chkname : System.Web.UI.Page
{
    //定义数据库连接
    OleDbConnection myConnection;

    protected void Page_Load(object sender, EventArgs e)
    {
        myConnection = new OleDbConnection(Application["MySqlConn"].ToString());
        int intcnt = 0;
        try
        {
            myConnection.Open();
            OleDbCommand myCommand = new OleDbCommand("SELECT count(CoNo) FROM CoSystem  where CoNo =@CoNo", myConnection);
            // If the AdminId query parameter is absent, ToString throws. The catch turns that into
            // an error alert and returns before any availability message.
            myCommand.Parameters.AddWithValue("@CoNo", Request.QueryString["AdminId"].ToString());
            intcnt = int.Parse(myCommand.ExecuteScalar().ToString());
            myConnection.Close();
        }
        catch (Exception ex)
        {
            myConnection.Close();
            Response.Write("<script>alert('错误信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
            return;
        }
        if (intcnt == 0)
        {
            Response.Write("<script>alert('提示信息！\\r 用户名可以使用！ ')</script>");
            return;
        }
        else
        {
            Response.Write("<script>alert('提示信息！\\r 用户名已经被占用，请更换其它的字符串！ ')</script>");
            return;
        }
    }
}
