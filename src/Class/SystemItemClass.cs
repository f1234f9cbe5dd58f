/*
 * Checks an administrator's id and password against ManageAdmin, and reads a registration code
 * that ClsEncrypt decrypts with this class's own key into eight semicolon-separated fields.
 */
using System;
using System.Data.OleDb;
using System.Web.UI;

/// <summary>
/// 系统登录与注册码检查。
/// </summary>
public class SystemItemClass
{
    //注册码自己的密钥，网站其它页面不用它加密
    private const string LoginCodeKey = "SystemItemClass.LoginDec";

    /// <summary>
    /// 返回 "0" 用户不存在，"1" 无效用户，"2" 密码不匹配，"ok" 正常登陆。
    /// </summary>
    public string System_Login(Page vPage, string vAdminId, string vPwd, bool vSetSession, OleDbConnection vConnection)
    {
        // vConnection must already be open; only the first row with this AdminId is read.
        OleDbCommand myCommand = new OleDbCommand("SELECT AdminId, pwd, unpass, AdminHelper FROM ManageAdmin WHERE AdminId = ?", vConnection);
        myCommand.Parameters.AddWithValue("@AdminId", vAdminId);
        OleDbDataReader myReader = myCommand.ExecuteReader();
        try
        {
            if (!myReader.Read())
            {
                return "0";
            }
            // The unpass flag is tested before the password, so a disabled account gets "1"
            // whether or not the password is right.
            if (myReader["unpass"].ToString() == "1")
            {
                return "1";
            }
            // An exact, case-sensitive string comparison, so the caller must pass the password in
            // the same form as the stored pwd.
            if (myReader["pwd"].ToString() != vPwd)
            {
                return "2";
            }
            // Session values are written only when every check passed and vSetSession is true.
            if (vSetSession)
            {
                vPage.Session["SysAdminId"] = myReader["AdminId"].ToString();
                vPage.Session["AdminHelper"] = myReader["AdminHelper"].ToString();
            }
            return "ok";
        }
        finally
        {
            // Runs on every return path, the early refusals included.
            myReader.Close();
        }
    }

    /// <summary>
    /// 注册码解密后为 国家码;校验码;公司名称;地址;电话;建立日期;到期日期;会员数量（-1 为无限多），
    /// 只有格式正确且未到期时返回 true。
    /// </summary>
    public bool LoginDec(string vLoginCode, out string vCountryCode, out string vCheckCode, out string vCoName, out string vAddress, out string vTelNo, out string vCreateDate, out string vExpireDate, out int vMemberNumber)
    {
        // Outputs start blank so that every false return leaves them empty.
        vCountryCode = vCheckCode = vCoName = vAddress = vTelNo = vCreateDate = vExpireDate = "";
        vMemberNumber = 0;
        // A null code is treated as ""; a code that fails to decrypt also gives "", which splits
        // into one field and is refused.
        string[] myFields = new ClsEncrypt().DecryptorFromNum(vLoginCode ?? "", LoginCodeKey, "1").Split(';');
        DateTime myExpireDate;
        // Example: fields ending in ";2027-01-01;-1" pass with vMemberNumber -1; an expiry equal
        // to today still passes, only an earlier date fails, and the creation date is not checked.
        if (myFields.Length != 8 || !int.TryParse(myFields[7], out vMemberNumber)
            || !DateTime.TryParse(myFields[6], out myExpireDate) || myExpireDate.Date < DateTime.Today)
        {
            // TryParse may already have set the member count before the date check failed.
            vMemberNumber = 0;
            return false;
        }
        vCountryCode = myFields[0];
        vCheckCode = myFields[1];
        vCoName = myFields[2];
        vAddress = myFields[3];
        vTelNo = myFields[4];
        vCreateDate = myFields[5];
        vExpireDate = myFields[6];
        return true;
    }
}
