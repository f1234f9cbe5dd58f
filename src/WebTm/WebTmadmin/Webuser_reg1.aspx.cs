/*
 * Registers a new account and seeds its rows in three table families, Tm, D3 and P3, inside one
 * database transaction. Page_Load builds the connection and points the Cancel button back at the
 * referring page through JsStringEncode. The register handler validates the form and checks that
 * the id is not already a CoNo in CoSystem, then inserts the CoSystem row. Only if that insert
 * reports one row does it bump the shared T_CoSystem_Max counter to derive a three-digit class id
 * and insert the ManageAdmin row. It then, for each family, clears rows stored under the new CoNo,
 * inserts one NoWin row and runs that family's stored procedures. Exceptions are shown in an
 * alert, with a rollback when the transaction had started.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;
using System.Web.UI.HtmlControls;
using System.Text;

namespace WebTm.WebTmadmin
{
    public partial class Webuser_reg1 : System.Web.UI.Page
    {
        //定义数据库连接
        OleDbConnection myConnection;

        /// <summary>
        /// Runs before the button handler on every request, so myConnection is set whenever the
        /// click handler opens it.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            myConnection = new OleDbConnection(Application["MySqlConn"].ToString());
            // Uri equality compares values. When the referrer differs from this page's URL, Cancel
            // navigates to it. With no referrer, Convert.ToString of the null Uri yields an empty
            // string, and the script targets an empty location.
            if (Request.UrlReferrer != Request.Url)
            {
                CmdCancel.Attributes.Add("onclick", "document.location='" + JsStringEncode(Convert.ToString(Request.UrlReferrer)) + "'");
            }
        }

        private static string JsStringEncode(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9'))
                    sb.Append(c);
                else
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
            }
            return sb.ToString();
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// Runs the empty designer method before base.OnInit, which raises the page's Init event.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion

        /// <summary>
        /// Validates the form, then writes every row for the new account under one transaction, so
        /// a rollback after an error removes all writes made since the transaction began.
        /// </summary>
        protected void ButUserReg_Click(object sender, EventArgs e)
        {
            // The id must have at least six characters: "abc12" (five) is rejected, and "abc123"
            // passes.
            if (AdminId.Value.Length < 6)
            {
                Response.Write("<script>alert('提示信息! \\r 用户注册帐户字符长度不能太短!')</script>");
                return;
            }

            // The password and its confirmation must match exactly, including case and spaces,
            // since neither value is trimmed here.
            if (password.Value != chkpwd.Value)
            {
                Response.Write("<script>alert('提示信息：密码设置与确认密码不相同！请重新输入!')</script>");
                return;
            }

            // Declared outside the try so both catch blocks can tell whether the transaction had
            // been started before rolling it back.
            OleDbTransaction MyTransaction = null;
            try
            {
                OleDbParameter myParameter;
                //密码加密
                ClsEncrypt f_Encrypt = new ClsEncrypt();
                // Uses the same id-then-password concatenation and the same EncryptToNum arguments
                // as the login page. For entries without surrounding spaces, the stored value
                // therefore equals what login computes, since login trims its inputs.
                string NewPWD = f_Encrypt.EncryptToNum(AdminId.Value + password.Value, "01234567", "1");
                myConnection.Open();
                // The duplicate check runs before the transaction starts, directly on the open
                // connection.
                OleDbCommand myCommand = new OleDbCommand("SELECT count(CoNo) FROM CoSystem  where CoNo =@CoNo", myConnection);
                myCommand.Parameters.AddWithValue("@CoNo", AdminId.Value);
                int intcnt = 0;
                intcnt = int.Parse(myCommand.ExecuteScalar().ToString());
                // A taken CoNo closes the connection and returns before anything is written, so no
                // rollback is needed.
                if (intcnt != 0)
                {
                    Response.Write("<script>alert('提示信息！\\r 用户名已经被占用，请更换其它的字符串！ ')</script>");
                    myConnection.Close();
                    return;
                }
               
                // The OleDb provider matches parameters by their order in the collection, not by
                // name. The Add calls must therefore follow the placeholder order in the
                // statement, and this holds for every command in this method.
                myCommand = new OleDbCommand("Insert into CoSystem (CoNo, CoName, CoSystemPassword,CoBylaw,CoAgreement,CoBylawD3 ,CoBylawP3     ) VALUES (@CoNo, @CoName, @CoSystemPassword,@CoBylaw,@CoAgreement,@CoBylawD3 ,@CoBylawP3)", myConnection);
                myCommand.Parameters.Add("@CoNo", OleDbType.VarChar, 20);
                myCommand.Parameters["@CoNo"].Value = AdminId.Value;
                myCommand.Parameters.Add("@CoName", OleDbType.VarChar, 20);
                myCommand.Parameters["@CoName"].Value = AdminName.Value;
                myCommand.Parameters.Add("@CoSystemPassword", OleDbType.VarChar, 250);
                myCommand.Parameters["@CoSystemPassword"].Value = NewPWD;

                // The four long texts come from the global Resource file, so each new account
                // starts with the same default content for these columns.
                string str_CoBylaw = this.GetGlobalResourceObject("Resource", "CoBylaw").ToString();

                myCommand.Parameters.Add("@CoBylaw", OleDbType.LongVarChar);
                myCommand.Parameters["@CoBylaw"].Value = str_CoBylaw;
                string str_CoAgreement = this.GetGlobalResourceObject("Resource", "CoAgreement").ToString();

                myCommand.Parameters.Add("@CoAgreement", OleDbType.LongVarChar);
                myCommand.Parameters["@CoAgreement"].Value = str_CoAgreement;
                string str_CoBylawD3 = this.GetGlobalResourceObject("Resource", "CoBylawD3").ToString();

                myCommand.Parameters.Add("@CoBylawD3", OleDbType.LongVarChar);
                myCommand.Parameters["@CoBylawD3"].Value = str_CoBylawD3;
                string str_CoBylawP3 = this.GetGlobalResourceObject("Resource", "CoBylawP3").ToString();

                myCommand.Parameters.Add("@CoBylawP3", OleDbType.LongVarChar);
                myCommand.Parameters["@CoBylawP3"].Value = str_CoBylawP3;
                //启动事务
                MyTransaction = myConnection.BeginTransaction(IsolationLevel.ReadUncommitted);
                //把命令对象与事务连接起来
                myCommand.Transaction = MyTransaction;
                // The rest of the setup runs only when the CoSystem insert reports exactly one
                // affected row.
                if (myCommand.ExecuteNonQuery() == 1)
                {

                    
                    //先加一再读，并发注册不会读到同一个编号
                    myCommand = new OleDbCommand("update T_CoSystem_Max set NoMax = NoMax +1 ", myConnection);
                    // Every later command is given MyTransaction before it executes. ADO.NET
                    // refuses to run a command that lacks the pending transaction on a connection
                    // that has one.
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();

                    myCommand= new OleDbCommand("SELECT NoMax FROM T_CoSystem_Max   ", myConnection);
                    int NoMax = 0;
                    myCommand.Transaction = MyTransaction;
                    // The counter is read after its own increment, and one is subtracted, so the
                    // id is the value from before this registration. For example, a stored 7
                    // becomes 8 and yields NoMax 7.
                    NoMax = int.Parse(myCommand.ExecuteScalar().ToString()) - 1;


                    // The login row reuses the registered id as both AdminId and CoNo. Its pwd
                    // column stores the same value as CoSystemPassword.
                    myCommand = new OleDbCommand("Insert into ManageAdmin (class_id,AdminId, Adminname, pwd,CoNo,AdminEMail,AdminMoveTel,    IpAddress,PercentNum,D3PercentNum,P3PercentNum ) VALUES (@class_id,@AdminId, @Adminname, @pwd,@CoNo,@AdminEMail, @AdminMoveTel,@IpAddress,@PercentNum,@D3PercentNum,@P3PercentNum)", myConnection);
                    myCommand.Transaction = MyTransaction;
                    myCommand.Parameters.Add("@class_id", OleDbType.VarChar, 20);
                    // Formats to at least three digits: 7 gives "007", 42 gives "042", and 1234
                    // stays "1234". The same string is later passed as @aClassId to the Tm, D3 and
                    // P3 class procedures.
                    myCommand.Parameters["@class_id"].Value = NoMax.ToString("000");
                    myCommand.Parameters.Add("@AdminId", OleDbType.VarChar, 20);
                    myCommand.Parameters["@AdminId"].Value = AdminId.Value;
                    myCommand.Parameters.Add("@Adminname", OleDbType.VarChar, 20);
                    myCommand.Parameters["@Adminname"].Value = AdminName.Value;
                    myCommand.Parameters.Add("@pwd", OleDbType.VarChar, 250);
                    myCommand.Parameters["@pwd"].Value = NewPWD;

                    myCommand.Parameters.Add("@CoNo", OleDbType.VarChar, 20);
                    myCommand.Parameters["@CoNo"].Value = AdminId.Value;
                    myCommand.Parameters.Add("@AdminEMail", OleDbType.VarChar, 50);
                    myCommand.Parameters["@AdminEMail"].Value = email.Value;
                    myCommand.Parameters.Add("@AdminMoveTel", OleDbType.VarChar, 50);
                    myCommand.Parameters["@AdminMoveTel"].Value = moveTel.Value;
                    string strIP = Request.UserHostAddress;
                    // When UserHostAddress is null, a loopback address is stored so the IpAddress
                    // parameter still gets a value.
                    if (strIP == null) strIP = "127.0.0.1";
                    myCommand.Parameters.Add("@IpAddress", OleDbType.VarChar, 50);
                    myCommand.Parameters["@IpAddress"].Value = strIP;
                    myCommand.Parameters.Add("@PercentNum", OleDbType.Integer, 8);
                    // All three percentage columns start at 10 for a new account.
                    myCommand.Parameters["@PercentNum"].Value = 10;

                    myCommand.Parameters.Add("@D3PercentNum", OleDbType.Integer, 8);
                    myCommand.Parameters["@D3PercentNum"].Value = 10;
                    myCommand.Parameters.Add("@P3PercentNum", OleDbType.Integer, 8);
                    myCommand.Parameters["@P3PercentNum"].Value = 10;
                    myCommand.ExecuteNonQuery();

                    // Rows already stored under this CoNo in the Tm tables are removed first, so
                    // the insert and procedures below start from an empty set for the account even
                    // if earlier data shares the id.
                    myCommand = new OleDbCommand("Delete  From TmClass where CoNo =@CoNo ", myConnection);
                    myCommand.Parameters.AddWithValue("@CoNo", AdminId.Value);
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();
                    myCommand = new OleDbCommand("Delete  From TmClassUser where CoNo =@CoNo ", myConnection);
                    myCommand.Parameters.AddWithValue("@CoNo", AdminId.Value);
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();
                    myCommand = new OleDbCommand("Delete  From TmPlSetupAuto where CoNo =@CoNo ", myConnection);
                    myCommand.Parameters.AddWithValue("@CoNo", AdminId.Value);
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();
                    myCommand = new OleDbCommand("Delete  From TmNoWin where CoNo =@CoNo ", myConnection);
                    myCommand.Parameters.AddWithValue("@CoNo", AdminId.Value);
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();
                    // The account gets one TmNoWin row. The id also fills Manageid and ManageName,
                    // and the URL comes from the Tm text box.
                    myCommand = new OleDbCommand("Insert into TmNoWin ( CoNo, Manageid, ManageName,UrlWinNoInfo    ) VALUES (@CoNo, @Manageid, @ManageName,@UrlWinNoInfo)", myConnection);
                    myCommand.Parameters.Add("@CoNo", OleDbType.VarChar, 20);
                    myCommand.Parameters["@CoNo"].Value = AdminId.Value;
                    myCommand.Parameters.Add("@Manageid", OleDbType.VarChar, 20);
                    myCommand.Parameters["@Manageid"].Value = AdminId.Value;
                    myCommand.Parameters.Add("@ManageName", OleDbType.VarChar, 20);
                    myCommand.Parameters["@ManageName"].Value = AdminId.Value;
                    myCommand.Parameters.Add("@UrlWinNoInfo", OleDbType.VarChar, 200);
                    myCommand.Parameters["@UrlWinNoInfo"].Value = TxtTmUrlWinNoInfo.Value;
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();

                    //增加TM基本表
                    myCommand = new OleDbCommand("P_TmClass_add", myConnection);
                    // StoredProcedure makes the command text a procedure name. Its parameters go
                    // by position, so the id, CoNo and class id must stay in the order the
                    // procedure declares them.
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myParameter = new OleDbParameter("@aAdminId", OleDbType.VarChar, 50);
                    myParameter.Value = AdminId.Value;
                    myCommand.Parameters.Add(myParameter);
                    myParameter = new OleDbParameter("@aCoNo", OleDbType.VarChar, 50);
                    myParameter.Value = AdminId.Value;
                    myCommand.Parameters.Add(myParameter);
                    myParameter = new OleDbParameter("@aClassId", OleDbType.VarChar, 50);
                    myParameter.Value = NoMax.ToString("000");
                    myCommand.Parameters.Add(myParameter);
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();
                    // P_TmType_add, P_TmMoneyType_add and P_TmPlSetupAuto_add take only the id and
                    // the CoNo, and both are set to the registered id.
                    myCommand = new OleDbCommand("P_TmType_add", myConnection);
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myParameter = new OleDbParameter("@aAdminId", OleDbType.VarChar, 50);
                    myParameter.Value = AdminId.Value;
                    myCommand.Parameters.Add(myParameter);
                    myParameter = new OleDbParameter("@aCoNo", OleDbType.VarChar, 50);
                    myParameter.Value = AdminId.Value;
                    myCommand.Parameters.Add(myParameter);
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();


                    myCommand = new OleDbCommand("P_TmMoneyType_add", myConnection);
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myParameter = new OleDbParameter("@aAdminId", OleDbType.VarChar, 50);
                    myParameter.Value = AdminId.Value;
                    myCommand.Parameters.Add(myParameter);
                    myParameter = new OleDbParameter("@aCoNo", OleDbType.VarChar, 50);
                    myParameter.Value = AdminId.Value;
                    myCommand.Parameters.Add(myParameter);
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();
                    myCommand = new OleDbCommand("P_TmPlSetupAuto_add", myConnection);
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myParameter = new OleDbParameter("@aAdminId", OleDbType.VarChar, 50);
                    myParameter.Value = AdminId.Value;
                    myCommand.Parameters.Add(myParameter);
                    myParameter = new OleDbParameter("@aCoNo", OleDbType.VarChar, 50);
                    myParameter.Value = AdminId.Value;
                    myCommand.Parameters.Add(myParameter);
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();

                    //3D
                    myCommand = new OleDbCommand("Delete  From D3Class where CoNo =@CoNo ", myConnection);
                    // The D3 block repeats the Tm sequence on the D3 tables: it clears rows for
                    // the CoNo, inserts one NoWin row, then runs the Class, Type and PlSetupAuto
                    // procedures. This sequence has no money-type step.
                    myCommand.Parameters.AddWithValue("@CoNo", AdminId.Value);
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();
                    myCommand = new OleDbCommand("Delete  From D3ClassUser where CoNo =@CoNo ", myConnection);
                    myCommand.Parameters.AddWithValue("@CoNo", AdminId.Value);
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();
                    myCommand = new OleDbCommand("Delete  From D3PlSetupAuto where CoNo =@CoNo ", myConnection);
                    myCommand.Parameters.AddWithValue("@CoNo", AdminId.Value);
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();
                    myCommand = new OleDbCommand("Delete  From D3NoWin where CoNo =@CoNo ", myConnection);
                    myCommand.Parameters.AddWithValue("@CoNo", AdminId.Value);
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();
                    // GameType is fixed at 1 for this D3 row and at 2 for the P3 row below. The
                    // URL comes from the D3 text box.
                    myCommand = new OleDbCommand("Insert into D3NoWin ( CoNo, GameType,Manageid, ManageName,UrlWinNoInfo    ) VALUES (@CoNo,1, @Manageid, @ManageName,@UrlWinNoInfo)", myConnection);
                    myCommand.Parameters.Add("@CoNo", OleDbType.VarChar, 20);
                    myCommand.Parameters["@CoNo"].Value = AdminId.Value;
                    myCommand.Parameters.Add("@Manageid", OleDbType.VarChar, 20);
                    myCommand.Parameters["@Manageid"].Value = AdminId.Value;
                    myCommand.Parameters.Add("@ManageName", OleDbType.VarChar, 20);
                    myCommand.Parameters["@ManageName"].Value = AdminId.Value;
                    myCommand.Parameters.Add("@UrlWinNoInfo", OleDbType.VarChar, 200);
                    myCommand.Parameters["@UrlWinNoInfo"].Value = TxtD3UrlWinNoInfo.Value;
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();

                    //增加D3基本表
                    myCommand = new OleDbCommand("P_D3Class_add", myConnection);
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myParameter = new OleDbParameter("@aAdminId", OleDbType.VarChar, 50);
                    myParameter.Value = AdminId.Value;
                    myCommand.Parameters.Add(myParameter);
                    myParameter = new OleDbParameter("@aCoNo", OleDbType.VarChar, 50);
                    myParameter.Value = AdminId.Value;
                    myCommand.Parameters.Add(myParameter);
                    myParameter = new OleDbParameter("@aClassId", OleDbType.VarChar, 50);
                    // Carries the same three-digit class id value that was written to
                    // ManageAdmin.class_id.
                    myParameter.Value = NoMax.ToString("000");
                    myCommand.Parameters.Add(myParameter);
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();
                    myCommand = new OleDbCommand("P_D3Type_add", myConnection);
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myParameter = new OleDbParameter("@aAdminId", OleDbType.VarChar, 50);
                    myParameter.Value = AdminId.Value;
                    myCommand.Parameters.Add(myParameter);
                    myParameter = new OleDbParameter("@aCoNo", OleDbType.VarChar, 50);
                    myParameter.Value = AdminId.Value;
                    myCommand.Parameters.Add(myParameter);
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();


                    myCommand = new OleDbCommand("P_D3PlSetupAuto_add", myConnection);
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myParameter = new OleDbParameter("@aAdminId", OleDbType.VarChar, 50);
                    myParameter.Value = AdminId.Value;
                    myCommand.Parameters.Add(myParameter);
                    myParameter = new OleDbParameter("@aCoNo", OleDbType.VarChar, 50);
                    myParameter.Value = AdminId.Value;
                    myCommand.Parameters.Add(myParameter);
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();

                    //P3
                    myCommand = new OleDbCommand("Delete  From P3Class where CoNo =@CoNo ", myConnection);
                    // The P3 block follows the D3 order with its own tables, GameType 2 and the P3
                    // URL text box.
                    myCommand.Parameters.AddWithValue("@CoNo", AdminId.Value);
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();
                    myCommand = new OleDbCommand("Delete  From P3ClassUser where CoNo =@CoNo ", myConnection);
                    myCommand.Parameters.AddWithValue("@CoNo", AdminId.Value);
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();
                    myCommand = new OleDbCommand("Delete  From P3PlSetupAuto where CoNo =@CoNo ", myConnection);
                    myCommand.Parameters.AddWithValue("@CoNo", AdminId.Value);
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();
                    myCommand = new OleDbCommand("Delete  From P3NoWin where CoNo =@CoNo ", myConnection);
                    myCommand.Parameters.AddWithValue("@CoNo", AdminId.Value);
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();
                    myCommand = new OleDbCommand("Insert into P3NoWin ( CoNo,GameType, Manageid, ManageName,UrlWinNoInfo    ) VALUES (@CoNo,2, @Manageid, @ManageName,@UrlWinNoInfo)", myConnection);
                    myCommand.Parameters.Add("@CoNo", OleDbType.VarChar, 20);
                    myCommand.Parameters["@CoNo"].Value = AdminId.Value;
                    myCommand.Parameters.Add("@Manageid", OleDbType.VarChar, 20);
                    myCommand.Parameters["@Manageid"].Value = AdminId.Value;
                    myCommand.Parameters.Add("@ManageName", OleDbType.VarChar, 20);
                    myCommand.Parameters["@ManageName"].Value = AdminId.Value;
                    myCommand.Parameters.Add("@UrlWinNoInfo", OleDbType.VarChar, 200);
                    myCommand.Parameters["@UrlWinNoInfo"].Value = TxtP3UrlWinNoInfo.Value;
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();

                    //增加P3基本表
                    myCommand = new OleDbCommand("P_P3Class_add", myConnection);
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myParameter = new OleDbParameter("@aAdminId", OleDbType.VarChar, 50);
                    myParameter.Value = AdminId.Value;
                    myCommand.Parameters.Add(myParameter);
                    myParameter = new OleDbParameter("@aCoNo", OleDbType.VarChar, 50);
                    myParameter.Value = AdminId.Value;
                    myCommand.Parameters.Add(myParameter);
                    myParameter = new OleDbParameter("@aClassId", OleDbType.VarChar, 50);
                    // Again the class id value stored in ManageAdmin, so all three class
                    // procedures receive the same id for this account.
                    myParameter.Value = NoMax.ToString("000");
                    myCommand.Parameters.Add(myParameter);
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();
                    myCommand = new OleDbCommand("P_P3Type_add", myConnection);
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myParameter = new OleDbParameter("@aAdminId", OleDbType.VarChar, 50);
                    myParameter.Value = AdminId.Value;
                    myCommand.Parameters.Add(myParameter);
                    myParameter = new OleDbParameter("@aCoNo", OleDbType.VarChar, 50);
                    myParameter.Value = AdminId.Value;
                    myCommand.Parameters.Add(myParameter);
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();


                    // Last seeding step; after it, control leaves the if block and reaches the
                    // commit.
                    myCommand = new OleDbCommand("P_P3PlSetupAuto_add", myConnection);
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myParameter = new OleDbParameter("@aAdminId", OleDbType.VarChar, 50);
                    myParameter.Value = AdminId.Value;
                    myCommand.Parameters.Add(myParameter);
                    myParameter = new OleDbParameter("@aCoNo", OleDbType.VarChar, 50);
                    myParameter.Value = AdminId.Value;
                    myCommand.Parameters.Add(myParameter);
                    myCommand.Transaction = MyTransaction;
                    myCommand.ExecuteNonQuery();


                
                }

                // Committing makes the CoSystem row, the counter increment and all seeded rows
                // visible together. The connection is closed only after the commit.
                MyTransaction.Commit();
                myConnection.Close();
                Response.Write("<script>alert('提示信息！\\r 注册信息完成 ')</script>");
            }
        
            catch (OleDbException ex)
            {
                // Database errors are shown under a notice heading. Quotes and CRLF pairs are
                // replaced so the message stays inside the alert's quoted string.
                Response.Write("<script>alert('提示信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
                // MyTransaction is still null when the failure happened before BeginTransaction,
                // such as in the duplicate check or while building parameters. In that case only
                // the connection is closed.
                if (MyTransaction != null) MyTransaction.Rollback();
                myConnection.Close();
            }
            catch (Exception ex)
            {
                // Other exceptions take the same report, rollback and close path under an error
                // heading. One example is the NullReferenceException raised when T_CoSystem_Max
                // holds no row, because ExecuteScalar then returns null.
                Response.Write("<script>alert('错误信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
                if (MyTransaction != null) MyTransaction.Rollback();
                myConnection.Close();
            }
        }
    }
}
