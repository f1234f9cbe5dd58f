/*
 * Lets a signed-in administrator edit one CoSystem record, chosen by the CoNo query-string value.
 * On first load, Page_Load opens the shared connection and ImageShow fills the form from the
 * record. ImageShow calls LoginCode, which decodes the stored registration code through
 * SystemItemClass.LoginDec and shows the company name and member count. ButData_Click saves
 * EditChip and SubShow. ButLoginCode_Click checks a newly entered code with LoginCode before
 * saving it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;   
public partial class SysManage_admin_Edit : System.Web.UI.Page 
{
    /// <summary>
    /// Created anew on every request in Page_Load; each handler opens and closes it around its own
    /// commands.
    /// </summary>
    private OleDbConnection myConnection;

    protected void Page_Load(object sender, EventArgs e)
    {
        myConnection = new OleDbConnection(Application["MySqlConn"].ToString());
        // With no SysAdminId in session the request goes to the logout page, and the return skips
        // the rest of the load.
        if (Session["SysAdminId"] == null)//检查是否登录
            {
            Response.Redirect("../SysManage/MainLogout.aspx");
            return;
                }
        // CoNo and AdminId must be present in the query string; both are HTML-encoded before being
        // shown in the labels.
        TableTit.Text = HttpUtility.HtmlEncode(Request.QueryString["CoNo"].ToString());
        AdminId.Text = HttpUtility.HtmlEncode(Request.QueryString["AdminId"].ToString());
        // The form is filled only on the first GET, so on postbacks the controls keep what the
        // user typed.
        if (!Page.IsPostBack)
        {
            myConnection.Open();
            ImageShow();
            myConnection.Close();
        }
    }
  
    /// <summary>
    /// Needs myConnection already open. If no row matches, the fields stay as they were; if several
    /// match, the last row read wins.
    /// </summary>
    private void ImageShow()
    {
        int vVipNumber = 0;
        OleDbCommand drive = new OleDbCommand("SELECT     CoName, loginCode,editchip,SubShow   FROM CoSystem  where CoNo = @CoNo ", myConnection);
        drive.Parameters.AddWithValue("@CoNo", Request.QueryString["CoNo"].ToString());
        OleDbDataReader loginCode = drive.ExecuteReader();
        while (loginCode.Read())
        {
            TxtCoName.Text = loginCode["CoName"].ToString();
            TxtEditChip.Value = loginCode["editchip"].ToString();
            TxtShowSub.Value = loginCode["SubShow"].ToString();
            // Decoding also writes the company summary into TxtLoginCode.
            LoginCode(loginCode["loginCode"].ToString(), out vVipNumber);
        } 
        loginCode.Close();

    }
    protected void ButData_Click(object sender, EventArgs e)
    {
        try
        {
            string editchip = TxtEditChip.Value;
            myConnection.Open();
            OleDbCommand DataMyCommand = new OleDbCommand("update CoSystem  set EditChip =@EditChip,SubShow =@SubShow  where CoNo = @CoNo ", myConnection);
            DataMyCommand.Parameters.Add("@EditChip", OleDbType.LongVarChar);
            DataMyCommand.Parameters["@EditChip"].Value = editchip;
            DataMyCommand.Parameters.Add("@SubShow", OleDbType.LongVarChar);
            DataMyCommand.Parameters["@SubShow"].Value =TxtShowSub.Value;
            DataMyCommand.Parameters.AddWithValue("@CoNo", Request.QueryString["CoNo"].ToString());
            // The parent frame's EChipOver is called only when exactly one row was updated; any
            // other count writes no script.
            if (DataMyCommand.ExecuteNonQuery() == 1)
            {
                Response.Write("<script>this.parent.EChipOver();</script>");
            }   
            myConnection.Close();
        }
        catch (System.Data.OleDb.OleDbException ex)
        {
            myConnection.Close();
            // Single quotes and CRLFs are replaced with spaces so the message fits inside the
            // single-quoted script string.
            Response.Write("<script>alert('提示信息！ " + (ex.Message.ToString()).Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception ex)
        {
            myConnection.Close();
            Response.Write("<script>alert('错误信息！ " + (ex.Message.ToString()).Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
    }

    /// <summary>
    /// On success, TxtLoginCode gets the company name, " - " and the member count text, and the
    /// count is returned through vVipNumber; -1 means unlimited members. On failure, the text box
    /// is left alone, vVipNumber stays 0, and false is returned.
    /// </summary>
    protected bool LoginCode(string vLoginCode, out int vVipNumber)
    {
        vVipNumber = 0;
        string vCountryCode;
        string vCoName;
        string vAddress;
        string vCheckCode;
        string vTelNo;
        string vCreateDate;
        string vExpireDate;
        int vMemberNumber;

        SystemItemClass clsApi = new SystemItemClass();

        if (clsApi.LoginDec(vLoginCode, out vCountryCode, out vCheckCode, out vCoName, out vAddress, out vTelNo, out vCreateDate, out vExpireDate, out vMemberNumber) == true)
        {
            if (vMemberNumber == -1)
            {
                TxtLoginCode.Value =vCoName +" - "+"授權會員數量為無限多";
            }
            else
            {
                TxtLoginCode.Value = vCoName + " - " + "授權會員數量為" + vMemberNumber;
            }
            vVipNumber = vMemberNumber;
            return true;
        }
        else
        {
            return false;
        }
    }
    
    protected void ButLoginCode_Click(object sender, EventArgs e)
    {
        try
        {

            // When the application flag SystemDemoMode is "1", an alert is shown and nothing is
            // saved.
            if (Application["SystemDemoMode"].ToString() == "1")
            {
                Response.Write("<script>alert('系统为演示！\\r用户基本信息不充许修改！')</script>");
                return;
            }

            // The raw code is read before LoginCode runs, because a successful decode replaces
            // TxtLoginCode.Value with the display summary.
            string editchip = TxtLoginCode.Value;
      
            int vVipNumber;
            if(LoginCode(editchip, out vVipNumber)==false )
            {
                Response.Write("<script>alert('注册码输入错误或无效的注册码！')</script>");
                return;
            }

            myConnection.Open();
            OleDbCommand DataMyCommand = new OleDbCommand("update CoSystem  set LoginCode =@LoginCode  where CoNo = @CoNo ", myConnection);
            DataMyCommand.Parameters.Add("@LoginCode", OleDbType.LongVarChar);
            DataMyCommand.Parameters["@LoginCode"].Value = editchip;
            DataMyCommand.Parameters.AddWithValue("@CoNo", Request.QueryString["CoNo"].ToString());
            // Success is reported only when exactly one row was updated; zero or several rows give
            // the failure alert.
            if (DataMyCommand.ExecuteNonQuery() == 1)
            {
                Response.Write("<script>alert('系统已通过正版注册！')</script>");
            }
            else
            {
                Response.Write("<script>alert('注册码不能保存,请与供应商联系！')</script>");
            }
            myConnection.Close();
        }
        catch (System.Data.OleDb.OleDbException ex)
        {
            myConnection.Close();
            Response.Write("<script>alert('提示信息！ " + (ex.Message.ToString()).Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception ex)
        {
            Response.Write("<script>alert('错误信息！ " + (ex.Message.ToString()).Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
    }
}
