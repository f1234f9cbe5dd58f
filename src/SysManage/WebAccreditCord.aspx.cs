/*
 * Builds an encrypted code string from form input. Page_Load fills two labels with the server's
 * local address and name, and points the Cancel button back at the referring page. LoginCord_Click
 * packs the typed user fields and three checkbox flags into one key=value string, passes it
 * through ClsEncrypt.EncryptToNum and shows the result in TxtLoginCord.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

public partial class SysManage_WebAccreditCord : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The Cancel button is wired only when the request came from a different URL. The referrer
        // is JavaScript-string encoded so it can sit inside the single-quoted onclick script.
        if (Request.UrlReferrer != Request.Url)
        {

            CmdCancel.Attributes.Add("onclick", "document.location='" + HttpUtility.JavaScriptStringEncode(Convert.ToString(Request.UrlReferrer)) + "'");
        }
        LabLocal_Addr.Text = this.Page.Request.ServerVariables.Get("Local_Addr").ToString();
        LabServer_Name.Text = this.Page.Request.ServerVariables.Get("Server_Name").ToString();
        
    }
  

    protected void LoginCord_Click(object sender, EventArgs e)
    {
        // Each flag becomes "1" when its checkbox is checked and "0" otherwise. The flags are
        // joined in the order ChkTmsysUser, ChkD3sysUser, ChkP3sysUser, so checking only the first
        // and third gives SysAccredit=101.
        String SysAccredit="0";
        String SysAccredit0 = "0";
        String SysAccredit1 = "0";

        if (ChkTmsysUser.Checked)
        {
            SysAccredit = "1";
        }
        else
        {
            SysAccredit = "0";
        }

        if (ChkD3sysUser.Checked)
        {
            SysAccredit0 = "1";
        }
        else
        {
            SysAccredit0 = "0";
        }
        if (ChkP3sysUser.Checked)
        {
            SysAccredit1 = "1";
        }
        else
        {
            SysAccredit1 = "0";
        }
            String WKey;
            ClsEncrypt myrsa = new ClsEncrypt();

            // Pairs are written as Name=value; in a fixed order, with User_Info always empty.
            WKey = "User_Name=" + this.TxtUserName.Text +  ";Local_Addr=" + this.TxtLocal_Addr.Text + ";Server_Name=" + this.TxtServer_Name.Text + ";User_Info=;User_Number=" + this.TxtUser_Number.Text + ";SysAccredit=" + SysAccredit + SysAccredit0 + SysAccredit1 + ";User_StartDate=" + this.TxtUser_StartDate.Text + ";User_EndDate=" + this.TxtUser_EndDate.Text + ";";
            WKey = myrsa.EncryptToNum(WKey, "ENCRYPTION_KEY_PLACEHOLDER", "1");
            TxtLoginCord.Text = WKey;
    }
}
