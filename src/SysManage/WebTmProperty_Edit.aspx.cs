/*
 * Edits which numbers from 1 to 49 belong to each of the twelve zodiac animals and each of the
 * five elements. On first load, TmPropertyshow copies the stored dot-separated number lists from
 * tmCombo into the TextBoxes named TDsx plus the row's Tmid. ButData_Click saves the twelve zodiac
 * boxes and then rebuilds six grouped number lists from them, while ButDataWX_Click saves the five
 * element boxes. Both save handlers run all their updates in one transaction on the connection
 * object that Page_Load creates for every request, and they roll back on a failed check or
 * exception.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

public partial class SysManage_WebTmProperty_Edit : System.Web.UI.Page
{

    #region 自定义变量
    /// <summary>
    /// Lookup table rebuilt by each save handler, one column per TextBox position. It is 5x12 for
    /// the zodiac save, with rows as labelled in ButData_Click, and 3x5 for the element save.
    /// </summary>
    String[,] mtmproperty;
    /// <summary>
    /// Created and closed again in every Page_Load, so the click handlers, which run later in the
    /// same request, reopen it before use.
    /// </summary>
    OleDbConnection myConnection;
    /// <summary>
    /// Stays null until a save handler begins its transaction; the catch blocks test for that
    /// before rolling back.
    /// </summary>
    OleDbTransaction myTrans;
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            //初使化与链接数据库
            myConnection = new OleDbConnection(Application["MySqlConn"].ToString());
            // The connection is opened here only for the first-load reads below and is closed
            // again before any click handler runs.
            myConnection.Open();


            if (!Page.IsPostBack)
            {
                //生肖属性
                TmPropertyshow("tmproperty");
                //五行属性
                TmPropertyshow("wx");
            }

  
            myConnection.Close();
        }
        catch (System.Data.OleDb.OleDbException ex)
        {
            Response.Write("<script>alert('错误信息！" + ex.Message.ToString() + "')</script>");
            myConnection.Close();
        }

    }

    private void TmPropertyshow(string vtmClassId)
    {
        try
        {
            string mSql = "SELECT Tmid, TmCombo, TmNo, TmCaption  FROM tmCombo WHERE TmCaption  = ? ORDER By Tmid ";
            OleDbCommand myCmd = new OleDbCommand(mSql, myConnection);
            myCmd.Parameters.AddWithValue("?", vtmClassId);
            // Each row's Tmid picks the TextBox TDsx{Tmid}, and TmNo fills its text; for example,
            // Tmid 3 under "tmproperty" fills TDsx3. A Tmid with no matching control makes
            // FindControl return null, and the resulting exception ends the loop and is reported
            // by the general catch.
            OleDbDataReader myread = myCmd.ExecuteReader();
            while (myread.Read())
            {
                TextBox myTextBox = (TextBox)this.FindControl("TDsx" + myread["Tmid"].ToString());
                myTextBox.Text = myread["TmNo"].ToString();
            }
            myread.Close();
        }
        catch (System.Data.OleDb.OleDbException ex)
        {
            // Quotes and line breaks are replaced with spaces so the message cannot end the
            // JavaScript string or split the alert call.
            Response.Write("<script>alert('提示信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception ex)
        {
            Response.Write("<script>alert('错误信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }

        return;
    }

    protected void ButData_Click(object sender, EventArgs e)
    {
        try
        {
            // Column i describes the animal whose numbers are in TextBox TDsx(i+1), whose tmCombo
            // row has Tmid i+1, and whose value tmpropertyid is written as i+1.
            mtmproperty = new String[5, 12];
            int run_cd = 0;
            //生肖[0]、前后[1]、阴阳[2]、天地[3]、属性英文[4]
            mtmproperty[0, run_cd] = "鼠"; mtmproperty[1, run_cd] = "qx"; mtmproperty[2, run_cd] = "ys"; mtmproperty[3, run_cd] = "td_d"; mtmproperty[4, run_cd] = "x-su";
            run_cd += 1;
            mtmproperty[0, run_cd] = "牛"; mtmproperty[1, run_cd] = "qx"; mtmproperty[2, run_cd] = "jq"; mtmproperty[3, run_cd] = "td_t"; mtmproperty[4, run_cd] = "x-niu";
            run_cd += 1;
            mtmproperty[0, run_cd] = "虎"; mtmproperty[1, run_cd] = "qx"; mtmproperty[2, run_cd] = "ys"; mtmproperty[3, run_cd] = "td_d"; mtmproperty[4, run_cd] = "x-hu";
            run_cd += 1;
            mtmproperty[0, run_cd] = "兔"; mtmproperty[1, run_cd] = "qx"; mtmproperty[2, run_cd] = "ys"; mtmproperty[3, run_cd] = "td_t"; mtmproperty[4, run_cd] = "x-tu";
            run_cd += 1;
            mtmproperty[0, run_cd] = "龙"; mtmproperty[1, run_cd] = "qx"; mtmproperty[2, run_cd] = "ys"; mtmproperty[3, run_cd] = "td_t"; mtmproperty[4, run_cd] = "x-long";
            run_cd += 1;
            mtmproperty[0, run_cd] = "蛇"; mtmproperty[1, run_cd] = "qx"; mtmproperty[2, run_cd] = "ys"; mtmproperty[3, run_cd] = "td_d"; mtmproperty[4, run_cd] = "x-se";
            run_cd += 1;
            mtmproperty[0, run_cd] = "马"; mtmproperty[1, run_cd] = "hx"; mtmproperty[2, run_cd] = "jq"; mtmproperty[3, run_cd] = "td_t"; mtmproperty[4, run_cd] = "x-ma";
            run_cd += 1;
            mtmproperty[0, run_cd] = "羊"; mtmproperty[1, run_cd] = "hx"; mtmproperty[2, run_cd] = "jq"; mtmproperty[3, run_cd] = "td_d"; mtmproperty[4, run_cd] = "x-yang";
            run_cd += 1;
            mtmproperty[0, run_cd] = "猴"; mtmproperty[1, run_cd] = "hx"; mtmproperty[2, run_cd] = "ys"; mtmproperty[3, run_cd] = "td_t"; mtmproperty[4, run_cd] = "x-huo";
            run_cd += 1;
            mtmproperty[0, run_cd] = "鸡"; mtmproperty[1, run_cd] = "hx"; mtmproperty[2, run_cd] = "jq"; mtmproperty[3, run_cd] = "td_d"; mtmproperty[4, run_cd] = "x-ji";
            run_cd += 1;
            mtmproperty[0, run_cd] = "狗"; mtmproperty[1, run_cd] = "hx"; mtmproperty[2, run_cd] = "jq"; mtmproperty[3, run_cd] = "td_d"; mtmproperty[4, run_cd] = "x-guo";
            run_cd += 1;
            mtmproperty[0, run_cd] = "猪"; mtmproperty[1, run_cd] = "hx"; mtmproperty[2, run_cd] = "jq"; mtmproperty[3, run_cd] = "td_t"; mtmproperty[4, run_cd] = "x-zu";


            // The connection must be reopened because Page_Load closed it. Every command below is
            // bound to this transaction, so a single rollback undoes all twelve boxes together.
            myConnection.Open();
            /// 启动事务
            myTrans = myConnection.BeginTransaction(IsolationLevel.ReadUncommitted);
            OleDbCommand myCmd = null;
            OleDbCommand myCmd2 = null;
            String vSql = "";
            // Indexed by number minus one, so every entry must lie between 1 and 49; "50" or "0"
            // throws IndexOutOfRangeException, which the general catch rolls back and reports.
            String[,] youxiao = new String[5, 49];
            for (int i = 0; i < 12; i++)
            {
                //生肖
                TextBox mytb = (TextBox)this.FindControl("TDsx" + (i + 1));

                // A box holding "01.13.25." splits into "01", "13", "25" and a trailing empty
                // piece, which the loop below skips. A piece that is not an integer makes
                // int.Parse throw, which rolls everything back through the general catch.
                String[] mylist = mytb.Text.Split(new char[] { ('.') });
                //修改系统Tmproperty生肖；
                vSql = "update  tmCombo  set TmNo = ?   where TmCaption = 'tmproperty' and Tmid = " + (i + 1) + "";

                myCmd = new OleDbCommand(vSql, myConnection);
                myCmd.Transaction = myTrans;
                myCmd.Parameters.AddWithValue("?", mytb.Text);

                // The box's number lists are written only if exactly one tmCombo row matched.
                // Otherwise every earlier box in this click is rolled back too, and the handler
                // stops.
                if (myCmd.ExecuteNonQuery() == 1)
                {
                    foreach (String m in mylist)
                    {
                        if (m != "")
                        {
                            // Number m fills column m-1 of the derived table. A number listed
                            // under two animals keeps the values of the later one, because its
                            // writes come last.
                            youxiao[0, int.Parse(m) - 1] = mtmproperty[0, i];
                            youxiao[1, int.Parse(m) - 1] = mtmproperty[1, i];
                            youxiao[2, int.Parse(m) - 1] = mtmproperty[2, i];
                            youxiao[3, int.Parse(m) - 1] = mtmproperty[3, i];
                            youxiao[4, int.Parse(m) - 1] = mtmproperty[4, i];
                            // The tmproperty row is matched by the number as two digits, so "7"
                            // and "07" both target Tmid '07'. Its five columns are overwritten
                            // from column i.
                            vSql = "update  tmproperty   set tmproperty = '" + mtmproperty[4, i] + "' , tmpropertyCaption = '" + mtmproperty[0, i] + "' , tmpropertyType = '" + mtmproperty[2, i] + "' , TmTianDi = '" + mtmproperty[3, i] + "' , TmQianHou = '" + mtmproperty[1, i] + "' , tmpropertyid = '" + (i + 1) + "'  where cono = '123' and Tmid = '" + int.Parse(m).ToString("00") + "'";
                            myCmd2 = new OleDbCommand(vSql, myConnection);
                            myCmd2.Transaction = myTrans;
                            myCmd2.ExecuteNonQuery();

                        }
                    }

                    //修改有效对于的属性；
                    vSql = "update  tmTypeSys  set tmTypeValue = ?   where cono = '123' and (tmTypeCaption = 'yx" + (i + 1) + "' or tmTypeCaption = 'sx12" + (i + 1) + "') ";
                    // Stores the box's raw text in the tmTypeSys rows captioned yx{n} or sx12{n},
                    // with n = i+1; the third box, for example, targets yx3 and sx123.
                    myCmd = new OleDbCommand(vSql, myConnection);
                    myCmd.Transaction = myTrans;
                    myCmd.Parameters.AddWithValue("?", mytb.Text);
                    myCmd.ExecuteNonQuery();

                    // The same text goes into tmType under the same two captions, but with no cono
                    // filter.
                    vSql = "update  tmType  set tmTypeValue = ?   where (tmTypeCaption = 'yx" + (i + 1) + "' or tmTypeCaption = 'sx12" + (i + 1) + "') ";
                    myCmd = new OleDbCommand(vSql, myConnection);
                    myCmd.Transaction = myTrans;
                    myCmd.Parameters.AddWithValue("?", mytb.Text);
                    myCmd.ExecuteNonQuery();
            
                }
                else
                {
                    // The rollback happens before the connection closes, since closing ends the
                    // transaction's scope on this connection.
                    myTrans.Rollback();
                    myConnection.Close();
                    Response.Write("<script>alert('错误！')</script>");
                    return;
                }
            }




            // Each of the 49 numbers goes into exactly one list of each pair: 1 or 2 by row 1, 3
            // or 4 by row 2, and 5 or 6 by row 3. A number listed under no animal has null
            // entries, so it goes into lists 2, 4 and 6. For example, a number 1 with qx, ys and
            // td_d is added to lists 1, 4 and 6.
            String youxiao1 = "";
            String youxiao2 = "";
            String youxiao3 = "";
            String youxiao4 = "";
            String youxiao5 = "";
            String youxiao6 = "";
            for (int i = 0; i < 49; i++)
            {

                //前后
                if (youxiao[1, i] == "qx")
                {
                    // Numbers use the same two-digit, dot-terminated format as the input boxes, so
                    // list 1 might read "01.02.13.".
                    youxiao1 = youxiao1 + (i + 1).ToString("00") + ".";   
                }
                else
                {
                    youxiao2 = youxiao2 + (i + 1).ToString("00") + "."; 
                }

                //阴阳
                if (youxiao[2, i] == "jq")
                {
                    youxiao3 = youxiao3 + (i + 1).ToString("00") + ".";
                }
                else
                {
                    youxiao4 = youxiao4 + (i + 1).ToString("00") + "."; 
                }

                //天地
                if (youxiao[3, i] == "td_t")
                {
                    youxiao5 = youxiao5 + (i + 1).ToString("00") + ".";
                }
                else
                {
                    youxiao6 = youxiao6 + (i + 1).ToString("00") + "."; 
                }

            }



            // The lists go to fixed tmCombo rows: 13 gets list 3 and 14 gets list 4, 15 and 16 get
            // lists 1 and 2, and 37 and 38 get lists 5 and 6. Unlike the per-box updates, these do
            // not check how many rows changed.
            vSql = "update  tmCombo  set TmNo ='" + youxiao3 + "'   where TmCaption = 'tmpropertytype' and Tmid =  13";
            myCmd = new OleDbCommand(vSql, myConnection);
            myCmd.Transaction = myTrans;
            myCmd.ExecuteNonQuery();

            vSql = "update  tmCombo  set TmNo ='" + youxiao4 + "'   where TmCaption = 'tmpropertytype' and Tmid =  14";
            myCmd = new OleDbCommand(vSql, myConnection);
            myCmd.Transaction = myTrans;
            myCmd.ExecuteNonQuery();

            vSql = "update  tmCombo  set TmNo ='" + youxiao1 + "'   where TmCaption = 'TmQianHou' and Tmid =  15";
            myCmd = new OleDbCommand(vSql, myConnection);
            myCmd.Transaction = myTrans;
            myCmd.ExecuteNonQuery();

            vSql = "update  tmCombo  set TmNo ='" + youxiao2 + "'   where TmCaption = 'TmQianHou' and Tmid =  16";
            myCmd = new OleDbCommand(vSql, myConnection);
            myCmd.Transaction = myTrans;
            myCmd.ExecuteNonQuery();

            vSql = "update  tmCombo   set TmNo ='" + youxiao5 + "'   where TmCaption = 'tmproperty_td' and Tmid =  37";
            myCmd = new OleDbCommand(vSql, myConnection);
            myCmd.Transaction = myTrans;
            myCmd.ExecuteNonQuery();

            vSql = "update  tmCombo   set TmNo ='" + youxiao6 + "'   where TmCaption = 'tmproperty_td' and Tmid =  38";
            myCmd = new OleDbCommand(vSql, myConnection);
            myCmd.Transaction = myTrans;
            myCmd.ExecuteNonQuery();
            // The commit is reached only after all twelve boxes and the six derived lists are
            // written, so the database never keeps a partial save.
            myTrans.Commit();
            myConnection.Close();
            Response.Write("<script>alert('修改完成！')</script>");

        }
        catch (System.Data.OleDb.OleDbException ex)
        {
            // myTrans is still null when the failure happened before BeginTransaction, for example
            // when Open threw.
            if (myTrans != null) myTrans.Rollback();
            myConnection.Close();
            Response.Write("<script>alert('提示信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception ex)
        {
            if (myTrans != null) myTrans.Rollback();
            myConnection.Close();
            Response.Write("<script>alert('错误信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
    }


    protected void TDsx12_TextChanged(object sender, EventArgs e)
    {

    }

    protected void ButDataWX_Click(object sender, EventArgs e)
    {
        try
        {
            // Column i is one element. Rows 0 and 1 both hold its character, and row 2 holds the
            // code written to tmproperty.WX.
            mtmproperty = new String[3, 5];
            int run_cd = 0;
            mtmproperty[0, run_cd] = "金"; mtmproperty[1, run_cd] = "金"; mtmproperty[2, run_cd] = "wx_j";
            run_cd += 1;
            mtmproperty[0, run_cd] = "木"; mtmproperty[1, run_cd] = "木"; mtmproperty[2, run_cd] = "wx_m";
            run_cd += 1;
            mtmproperty[0, run_cd] = "水"; mtmproperty[1, run_cd] = "水"; mtmproperty[2, run_cd] = "wx_s";
            run_cd += 1;
            mtmproperty[0, run_cd] = "火"; mtmproperty[1, run_cd] = "火"; mtmproperty[2, run_cd] = "wx_h";
            run_cd += 1;
            mtmproperty[0, run_cd] = "土"; mtmproperty[1, run_cd] = "土"; mtmproperty[2, run_cd] = "wx_t";


            myConnection.Open();
            /// 启动事务
            myTrans = myConnection.BeginTransaction(IsolationLevel.ReadUncommitted);
            OleDbCommand myCmd = null;
            OleDbCommand myCmd2 = null;
            String vSql = "";
            String[,] youxiao = new String[3, 49];
            for (int i = 0; i < 5; i++)
            {
                // The element boxes are TDsx32 through TDsx36, and each matches the tmCombo row
                // captioned 'WX' with the same Tmid.
                TextBox mytb = (TextBox)this.FindControl("TDsx" + (i + 32));

                String[] mylist = mytb.Text.Split(new char[] { ('.') });
                vSql = "update  tmCombo  set TmNo = ?   where TmCaption = 'WX' and Tmid = " + (i + 32) + "";

                myCmd = new OleDbCommand(vSql, myConnection);
                myCmd.Transaction = myTrans;
                myCmd.Parameters.AddWithValue("?", mytb.Text);

                // As in ButData_Click, one failed row-count check rolls back all element boxes
                // written so far in this click.
                if (myCmd.ExecuteNonQuery() == 1)
                {
                    foreach (String m in mylist)
                    {
                        if (m != "")
                        {
                            youxiao[0, int.Parse(m) - 1] = mtmproperty[0, i];
                            youxiao[1, int.Parse(m) - 1] = mtmproperty[1, i];
                            youxiao[2, int.Parse(m) - 1] = mtmproperty[2, i];

                            // Only the WX column of each listed number's tmproperty row changes,
                            // so the zodiac fields written by ButData_Click stay as they are.
                            vSql = "update  tmproperty  set WX = '" + mtmproperty[2, i] + "'   where cono = '123' and Tmid = '" + int.Parse(m).ToString("00") + "'";
                            myCmd2 = new OleDbCommand(vSql, myConnection);
                            myCmd2.Transaction = myTrans;
                            myCmd2.ExecuteNonQuery();
                        }
                    }

                }
                else
                {
                    myTrans.Rollback();
                    myConnection.Close();
                    Response.Write("<script>alert('错误！')</script>");
                    return;
                }
            }

            // No grouped lists are rebuilt here; the commit follows directly after the five boxes
            // are saved.
            myTrans.Commit();
            myConnection.Close();
            Response.Write("<script>alert('修改完成！')</script>");

        }
        catch (System.Data.OleDb.OleDbException ex)
        {
            if (myTrans != null) myTrans.Rollback();
            myConnection.Close();
            Response.Write("<script>alert('提示信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception ex)
        {
            if (myTrans != null) myTrans.Rollback();
            myConnection.Close();
            Response.Write("<script>alert('错误信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
    }

}
