/*
 * Shows a paged list of manager accounts in TableA, joined with their company records and filtered
 * by level, status and sort order taken from the query string. Each row carries commands that
 * toggle the account's stop flag or the company's exclusive mode, reset passwords, or delete a
 * whole company's data in one transaction. Page_Load opens the shared connection, rebuilds the
 * rows through ImageShow and closes it again, so every handler reopens myConnection itself. Other
 * buttons run ClsEncrypt conversions on text boxes, list login records into TableB, rewrite stored
 * passwords in bulk, and copy template game settings for one company.
 */
using System;
using System.Data.OleDb;

using System.Collections;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

/// <summary>
///  管理得 摘要说明。
/// </summary>
	public class SysManage_admin_super : System.Web.UI.Page
	{  
		protected Label TableTit;
		protected HtmlSelect User_Start;
		protected HtmlSelect Select_Tj;
		protected HtmlSelect Select_Order;
		/// <summary>
		/// Page selector. Its items are built only on the first, non-postback request. Its value is
		/// the page number that DDPage_SelectedIndexChanged and ButStop_Click pass on.
		/// </summary>
		protected HtmlSelect DDPage;
		protected Label ContSumPage;
		/// <summary>
		/// Holds the account rows. ImageShow inserts data rows after row 0. The delete, stop and
		/// select-all scans read rows from index 3 onward and remove them by position, so the order
		/// of rows in this table matters.
		/// </summary>
		protected HtmlTable TableA;
		protected TextBox TxtInit;
		protected TextBox TxtEncrypt;
		protected Button ButED;
		protected TextBox TxtDecryptor;
		protected Button Button2;
		protected Button Button5;
		protected Button Button3;
		protected Button Button1;
		protected TextBox TextBox1;
		protected Button Button4;
		protected Button ButPwd;
		protected TextBox TxtCono;
		protected Button Sub_Chip;
		/// <summary>
		/// Target of the login-record listings in Button1_Click and Button3_Click. Rows are only
		/// appended, so each click adds a fresh copy of the listing to whatever rows the table
		/// already holds.
		/// </summary>
		protected HtmlTable TableB;
		protected HtmlForm Form1;

		/// <summary>
		/// Initial page size only: Page_Load replaces it with the MyShowPageRowNumber application
		/// setting before anything is rendered.
		/// </summary>
		private int  PageRow=10;  //每页记录数量
		/// <summary>
		/// Records per table row. The page size PageRow*PageCol drives both the page count and the
		/// record index in ImageShow. With the value 1, each record gets its own row.
		/// </summary>
		private int  PageCol=1;    //记录列数量
	
		/// <summary>
		/// Created anew in Page_Load on every request and shared by all handlers. Page_Load leaves
		/// it closed, so each handler must call Open before issuing commands and Close when done.
		/// </summary>
		private OleDbConnection myConnection;
		/// <summary>
		/// 1-based number of the page being shown. It comes from the Pageid query value, or from
		/// the DDPage selection in ButStop_Click.
		/// </summary>
		private int NowPage;

		/// <summary>
		/// Makes a value usable inside a single-quoted JavaScript string that sits within an HTML
		/// attribute. Backslashes are escaped first; otherwise the backslash added before a quote
		/// would be doubled too, and ' would turn into \\' and end the string early. The result is
		/// then attribute-encoded because the browser HTML-decodes the attribute before the script
		/// runs. For example, a\b becomes a\\b, and O'Neil becomes O\'Neil before attribute
		/// encoding.
		/// </summary>
		private static string JsArgAttr(string s)
		{
			return HttpUtility.HtmlAttributeEncode(s.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n"));
		}

		/// <summary>
		/// Runs on every request, including postbacks. This is where the dynamic row buttons are
		/// recreated, so their Command events can reach the handlers below. Every failure, database
		/// or otherwise, ends in an alert script instead of an error page.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			try
			{
				// A missing application entry throws a NullReferenceException, and a non-numeric
				// value makes int.Parse throw a FormatException. Either one lands in the general
				// catch and nothing is rendered.
				string MyShowPageRow=Application["MyShowPageRowNumber"].ToString();
				PageRow=int.Parse(MyShowPageRow);
				myConnection = new OleDbConnection(Application["MySqlConn"].ToString()); 
		
			  // Without an admin id in the session, the request is sent to the logout page before
			  // any query runs.
			  if (Session["SysAdminId"]==null)
			   {
				  Response.Redirect("../SysManage/MainLogout.aspx"); 
				  return;
			   }


				string AdminHelper;
				AdminHelper=Session["AdminHelper"].ToString();//值为 null时 有错误
				// The connection stays open only for the rendering in ImageShow and is closed
				// right after it.
				myConnection.Open();
				// Pageid is parsed with no range check. A value of 0 or less renders no rows, and
				// a value past the last page renders no rows but selects the last page in DDPage.
				if( Request.QueryString["Pageid"] != null) NowPage = int.Parse(Request.QueryString["Pageid"]); else NowPage = 1;
				ImageShow(NowPage);
				myConnection.Close();

			}
			catch (OleDbException  se)
			{
				// The connection may still be open if ImageShow failed partway, so it is closed
				// here before the message is written.
				myConnection.Close();
				// Apostrophes in the message become spaces so they cannot end the single-quoted
				// alert string. CR LF pairs also become spaces, because a raw line break inside a
				// JavaScript string literal is a syntax error.
				Response.Write("<script>alert('提示信息！ " + se.Message.ToString().Replace("'", " ").Replace("\r\n", " ") +" ')</script>"); 
			}
			catch (System.Exception  ex)
			{
				myConnection.Close();
				Response.Write("<script>alert('错误信息！ \\r"+ ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ")+ "')</script>");
			}
		}
		/// <summary>
		/// Builds the account query from query-string choices, fills a DataSet with every matching
		/// row, fills DDPage with page numbers, and inserts one HtmlTableRow per record of the
		/// requested page into TableA. Each row ends with LinkButtons whose IDs come from database
		/// keys, and the Command handlers later rely on those IDs and command values.
		/// </summary>
		private void ImageShow(int LNowPage)
		{
			NowPage = LNowPage;
			string StartTj;
			StartTj="";
			// Only the exact values "0" and "1" add a status filter, each mapped to a fixed SQL
			// fragment. Any other value, or none at all, lists both states. The matching value is
			// also written back to the select so the choice stays visible.
			switch (Request.QueryString["User_Start"])
			{
				case "0":
					StartTj=" and unpass = 0 ";
					User_Start.Value = "0";
					break;
				case "1":
					StartTj=" and unpass = 1 ";
					User_Start.Value = "1";
					break;
			}
			string SelectTj;
			// The sort column defaults to AdminDate. The values "2", "3" and "4" pick one of three
			// other fixed column names, so raw query text never reaches the ORDER BY clause.
			SelectTj = " AdminDate ";
			switch (Request.QueryString["Select_Tj"])
			{
				case "2":
					SelectTj=" endDate ";
					Select_Tj.Value="2";
					break;
				case "3":
					SelectTj=" AdminId ";
					Select_Tj.Value="3";
					break;
				case "4":
					SelectTj=" Adminname ";
					Select_Tj.Value="4";
					break;
			}
			// Only "2" appends DESC; anything else keeps the default ascending order.
			switch (Request.QueryString["Select_Order"])
			{
				case "2":
					SelectTj=SelectTj + " DESC ";
					Select_Order.Value="2";
					break;
			}
			int iAdminLevel;
			iAdminLevel = 0;
			// The level is parsed as an int and written back with ToString, so only digits and a
			// sign can enter the WHERE clause. A non-numeric value throws a FormatException that
			// Page_Load reports. Without the parameter, level 0 is listed.
			if (Request.QueryString["AdminLevel"] != null && Request.QueryString["AdminLevel"] != "")
			{
				iAdminLevel = int.Parse(Request.QueryString["AdminLevel"]);
			}
			OleDbDataAdapter myDataAdapter=null;
			// The inner join on CoNo keeps only accounts whose company exists in CoSystem, and the
			// WHERE clause always filters on a single AdminLevel.
			myDataAdapter=new OleDbDataAdapter("select  Class_id,a.sysid as sysid,AdminId, Adminname, a.pwd,a.CoNo, flag,AdminDate,LogDate,  xynd, PercentNum,unpass, AdminLevel, AdminHelper,xyndyy,ParentId,ParentAdmin,ChildNumber,  IpAddress,endDate,adminMoveTel,LineState,AdminEMail,VipNumber,ExclusiveModeUse   FROM v_ManageAdmin AS a INNER JOIN CoSystem ON a.CoNo = CoSystem.CoNo  where  AdminLevel = " + iAdminLevel.ToString() + " " + StartTj + "   ORDER BY " + SelectTj +"",myConnection);

			DataSet myDataSet=new DataSet();
			// All matching rows are loaded and paging happens in memory. In the page count below,
			// integer division is done before the result becomes a double. For example, 25 rows
			// with a page size of 10 give 24/10+1 = 3 pages, 10 rows give 9/10+1 = 1 page, and 0
			// rows give -1/10+1 = 1 page, because C# truncates toward zero.
			myDataAdapter.Fill(myDataSet,"v_ManageAdmin");     
				//为分页定义几个变量      
			double  totalPage=(myDataSet.Tables["v_ManageAdmin"].Rows.Count-1)/(PageRow*PageCol)+1;
			//总页数
			
				//用于给 DDPage填值      
			if (!Page.IsPostBack)   
			{       
				// On postbacks the items come back from view state, so the list is rebuilt only on
				// the first request. Clearing first keeps the numbers from doubling.
				DDPage.Items.Clear();
				for(int i=0;i<totalPage;i++) 
				{      
					DDPage.Items.Add((i+1).ToString());  //添加值
				}
				// A requested page beyond the last one shows the last page number in the selector,
				// although NowPage itself is not changed.
				if (LNowPage > totalPage)
				{
					DDPage.Value=totalPage.ToString();
				}
				else
				{
					DDPage.Value=LNowPage.ToString();
				}
			} 

			HtmlTableRow TableR;     //tr
			HtmlTableCell TableD;    //td

			// Builds up to PageRow rows. Slots past the end of the data produce empty rows, which
			// are never added to the table.
			for(int i=0;i<PageRow;i++)
			{
				TableR=new HtmlTableRow();
				for(int j=0;j<PageCol;j++)
				{
					// Position of the record in the full result. With PageRow 10, PageCol 1, page
					// 3 and i = 4, the position is 10*1*2 + 4*1 + 0 = 24, that is, the 25th row.
					int xi=PageRow*PageCol*(NowPage-1)+i*PageCol+j;
					// The lower bound handles NowPage values of 0 or less. For page 0 with PageRow
					// 10, xi runs from -10 to -1, so no row is produced.
					if(xi<myDataSet.Tables["v_ManageAdmin"].Rows.Count && xi > -1)  //当记录集的编辑号小于记录集的长度时 才返回数据
					{
						DataRow MyDataRow = myDataSet.Tables["v_ManageAdmin"].Rows[xi];

						//--------------
						TableD=new HtmlTableCell();
						// Database text is HTML-encoded before going into InnerHtml, so markup
						// characters in names appear as text.
						TableD.InnerHtml=" <P align=\"center\"><span color=\"#000000\">" + HttpUtility.HtmlEncode(MyDataRow["Adminname"].ToString()) + "</span></P>" ;
						TableR.Controls.Add(TableD);
						//-------------
						TableD=new HtmlTableCell();
						// The ids go through JsArgAttr because they land inside a JavaScript
						// string in the onclick attribute. The visible link text only needs HTML
						// encoding.
						TableD.InnerHtml="<P align=\"center\"> <A onclick=\"show_more('AdminId=" + JsArgAttr(MyDataRow["AdminId"].ToString()) + "&amp;CoNo=" + JsArgAttr(MyDataRow["CoNo"].ToString()) + "',event);\"  runat=\"server\" href=\"javascript:\">" + HttpUtility.HtmlEncode(MyDataRow["AdminId"].ToString()) + "</A></P>" ;
						TableR.Controls.Add(TableD);

						//---------------
						TableD=new HtmlTableCell();
						Label LabS=new Label();
						// The label is named after the company number, because
						// ExclusiveMode_Command receives CoNo as its CommandName and looks the
						// label up by that name.
						LabS.ID="LabExclusiveMode" + MyDataRow["cono"].ToString();
						if (MyDataRow["ExclusiveModeUse"].ToString() == "0")
						{
							LabS.Text="非独";
						}
						else
						{ LabS.Text="独占";LabS.BackColor=Color.Red;}
						TableD.Controls.Add(LabS);
						TableR.Controls.Add(TableD);
						//-------------
						TableD=new HtmlTableCell();
						TableD.InnerHtml=" <P align=\"center\"><span color=\"#000000\">" +HttpUtility.HtmlEncode(MyDataRow["ChildNumber"].ToString()) + "</span></P>" ;
						TableR.Controls.Add(TableD);
						//-------------
						TableD=new HtmlTableCell();
						TableD.InnerHtml=" <P align=\"right\"><span color=\"#000000\">" +HttpUtility.HtmlEncode(MyDataRow["VipNumber"].ToString()) + "</span></P>" ;
						TableR.Controls.Add(TableD);
						//-------------
						TableD=new HtmlTableCell();
						TableD.InnerHtml=" <P align=\"right\"><span color=\"#000000\">" +HttpUtility.HtmlEncode(MyDataRow["xynd"].ToString()) + "</span></P>" ;
						TableR.Controls.Add(TableD);
						//-------------
						TableD=new HtmlTableCell();
						TableD.InnerHtml=" <P align=\"right\"><span color=\"#000000\">" +HttpUtility.HtmlEncode(MyDataRow["xyndyy"].ToString()) + "</span></P>" ;
						TableR.Controls.Add(TableD);
						//-------------
						TableD=new HtmlTableCell();
						TableD.InnerHtml=" <P align=\"right\"><span color=\"#000000\">" +HttpUtility.HtmlEncode(MyDataRow["IpAddress"].ToString()) + "</span></P>" ;
						TableR.Controls.Add(TableD);
						//-------------
						TableD=new HtmlTableCell();
						TableD.InnerHtml=" <P align=\"right\"><span color=\"#000000\">" + HttpUtility.HtmlEncode(MyDataRow["AdminEMail"].ToString()) + "</span></P>" ;
						TableR.Controls.Add(TableD);
						//-------------
						TableD=new HtmlTableCell();
						TableD.InnerHtml=" <P align=\"right\"><span color=\"#000000\">" + HttpUtility.HtmlEncode(MyDataRow["adminMoveTel"].ToString()) + "</span></P>" ;
						TableR.Controls.Add(TableD);
						//-------------
						TableD=new HtmlTableCell();
						// An empty or null date converts to an empty string, and DateTime.Parse
						// then throws a FormatException. Rendering of the whole page stops, and
						// Page_Load shows an alert.
						TableD.InnerHtml=" <P align=\"right\"><span color=\"#000000\">" +DateTime.Parse(MyDataRow["AdminDate"].ToString()).ToString("MM-dd HH:mm") + "</span></P>" ;
						TableR.Controls.Add(TableD);
						//-------------
						TableD=new HtmlTableCell();
						// A LineState of "0" is shown as offline. Any other value gets the online
						// style class and label.
						if(MyDataRow["LineState"].ToString() == "0")
						{
							TableD.InnerHtml=" <P   align=\"center\">" +DateTime.Parse(MyDataRow["EndDate"].ToString()).ToString("MM-dd HH:mm") + "--下线</P>" ;
						}
						else
						{
							TableD.InnerHtml=" <P  class =\"Td_LineState_Yes\" align=\"center\">" +DateTime.Parse(MyDataRow["EndDate"].ToString()).ToString("MM-dd HH:mm") + "--在线</P>" ;
						}
						TableR.Controls.Add(TableD);
							
						//-------------

						TableD=new HtmlTableCell();
						Label LabA=new Label();
						// The label ID uses SysId, so UserStart_Command can find it from the SysId
						// it receives as CommandName.
						LabA.ID="User" + MyDataRow["SysId"].ToString();
						if (MyDataRow["unpass"].ToString()=="0")
						{
							LabA.Text="启动";
						}
						else
						{LabA.Text="停用";LabA.BackColor=Color.Red;}
						TableD.Controls.Add(LabA);
						TableR.Controls.Add(TableD);

						//-------------
						TableD=new HtmlTableCell();
						// Because this button is recreated in every Page_Load with the same ID,
						// ASP.NET can match the postback to it and raise its Command event
						// afterwards. The button text offers the opposite of the current unpass
						// state.
						LinkButton linkBut=new LinkButton();
						linkBut.ID="UserP" + MyDataRow["SysId"].ToString();
						linkBut.Width=Unit.Pixel(25);
						if (MyDataRow["unpass"].ToString()=="0")
						{
							linkBut.Text="停用";
						}
						else
						{
							linkBut.Text="启动";
						}

						linkBut.Command += new CommandEventHandler(this.UserStart_Command);
						// CommandName carries the key and CommandArgument carries the unpass state
						// at render time; UserStart_Command uses the state only to choose the new
						// texts.
						linkBut.CommandName = MyDataRow["SysId"].ToString();
						linkBut.CommandArgument = MyDataRow["unpass"].ToString();

						TableD.Controls.Add(linkBut);
						TableR.Controls.Add(TableD);

						//-------------
						TableD=new HtmlTableCell();
						LinkButton LinkButEM=new LinkButton();
						// Keyed by CoNo, not SysId, because the exclusive-mode flag lives on the
						// company row in CoSystem, which every account of that company shares.
						LinkButEM.ID="ExclusiveMode" + MyDataRow["SysId"].ToString();
						LinkButEM.Width=Unit.Pixel(25);
						if (MyDataRow["ExclusiveModeUse"].ToString()=="0")
						{
							LinkButEM.Text="独占";
						}
						else
						{
							LinkButEM.Text="非独";
						}
						LinkButEM.Command += new CommandEventHandler(this.ExclusiveMode_Command);
						LinkButEM.CommandName = MyDataRow["CoNo"].ToString();
						LinkButEM.CommandArgument = MyDataRow["ExclusiveModeUse"].ToString();
					
						TableD.Controls.Add(LinkButEM);
						TableR.Controls.Add(TableD);
						//-------------
						TableD=new HtmlTableCell();
						LinkButton linkButPwd=new LinkButton();
						linkButPwd.ID="Pwd" + MyDataRow["SysId"].ToString();
						linkButPwd.Width=Unit.Pixel(25);
						linkButPwd.Text="还原";
						// The postback happens only if the client function returns true. If it
						// returns false, the link's navigation is cancelled and LinkButPwd_Click
						// never runs.
						linkButPwd.OnClientClick="javascript:return Pwd_Edit();";

						linkButPwd.Command += new CommandEventHandler(this.LinkButPwd_Click);
						linkButPwd.CommandName = MyDataRow["SysId"].ToString();
						linkButPwd.CommandArgument = MyDataRow["SysId"].ToString();
						linkButPwd.ToolTip="口令还原到‘123456’";

						TableD.Controls.Add(linkButPwd);
						TableR.Controls.Add(TableD);
						//-------------
						TableD=new HtmlTableCell();
						LinkButton linkButPwdAll=new LinkButton();
						linkButPwdAll.ID="PwdAll" + MyDataRow["SysId"].ToString();
						linkButPwdAll.Width=Unit.Pixel(25);
						linkButPwdAll.Text="全原";
						
						linkButPwdAll.OnClientClick="javascript:return PwdAll_Edit();";
						linkButPwdAll.Command += new CommandEventHandler(this.LinkButPwdAll_Click);
						// CommandName carries the company number, because LinkButPwdAll_Click
						// resets every account and member of that company, not just this row.
						linkButPwdAll.CommandName = MyDataRow["CoNo"].ToString();
						linkButPwdAll.CommandArgument = MyDataRow["SysId"].ToString();
						linkButPwdAll.ToolTip="当前用户及下属用户口令还原到‘123456’";

						TableD.Controls.Add(linkButPwdAll);
						TableR.Controls.Add(TableD);
						//-------------
						TableD=new HtmlTableCell();
						LinkButton linkButDel=new LinkButton();
						linkButDel.ID="UserDel" + MyDataRow["SysId"].ToString();
						linkButDel.Width=Unit.Pixel(25);
						linkButDel.Text="删除";
						linkButDel.OnClientClick="javascript:return Admin_Delete();";
						// A method taking EventArgs can be attached to the Command event because
						// C# allows this parameter variance in method-group conversions.
						// LinkButDel_Click therefore reads CommandName and CommandArgument from
						// the sender rather than from e.
						linkButDel.Command += new CommandEventHandler(this.LinkButDel_Click);
						linkButDel.CommandName = MyDataRow["CoNo"].ToString();
						linkButDel.CommandArgument= MyDataRow["SysId"].ToString();

						TableD.Controls.Add(linkButDel);
						TableR.Controls.Add(TableD);
					
						//-------------
						TableR.ID = "TabRow" + MyDataRow["SysId"].ToString() ;
						// These attributes only affect styling and client-side row highlighting;
						// the row ID set above is what LinkButDel_Click uses to remove the row.
						TableR.Attributes.Add("class", "m_rig");
						TableR.Attributes.Add("onmousedown", "light_bar(this,'clk')");
						TableR.Attributes.Add("onmouseover", "light_bar(this,'ovr')");
						TableR.Attributes.Add("onmouseout", "light_bar(this,'out')");
					}
					// Only rows that received cells are inserted, so slots past the end of the
					// data leave nothing behind.
					if (TableR.Controls.Count > 0)
					{
						// With PageCol 1, j is 0 here, so the index is i+1 and rows follow row 0
						// in record order. For example, i = 0 goes to index 1 and i = 4 goes to
						// index 5.
						TableA.Rows.Insert(i*(j+1)+1,TableR);
					}
				}
			}
			
			// Shows the total page count computed above. This is never below 1, even for an empty
			// result.
			ContSumPage.Text=totalPage.ToString();
		}

/// <summary>
/// Toggles one account's unpass flag. CommandName is the SysId and CommandArgument is the flag as
/// it was rendered. The on-screen label and button texts are patched by hand, because the rows were
/// built in Page_Load before this update ran.
/// </summary>
protected void UserStart_Command(object sender, CommandEventArgs e)
{
	try
	{
		myConnection.Open();
		OleDbCommand myCommand ;
		string LSql="";
		string LSysId="";
		// The sender is the LinkButton created in ImageShow for this row. Its Text is changed
		// directly so the response shows the new action.
		LinkButton myE=((LinkButton)sender);
		LSysId = e.CommandName.ToString();

		// If no control has this ID, LabA is null. Setting its text then throws before the UPDATE
		// runs, so the database is not changed and an alert is shown.
		Label LabA=(Label)this.FindControl("User" + LSysId);//FindControl只能查找控件
		
		// A rendered state of "1" means the account was stopped. The click starts it, so the label
		// reads started and the button offers stop again.
		if(e.CommandArgument.ToString() == "1")
		{
			LabA.Text="启动";
			myE.Text="停用";
			LabA.BackColor=Color.White;
		}
		else
		{
			LabA.Text="停用";
			LabA.BackColor=Color.Red;
			myE.Text="启动";
		}
		
		// The flip is done in SQL, so the stored value decides the result: 0 becomes 1, and 1 or
		// any other value becomes 0.
		LSql="update ManageAdmin set unpass =iif(unpass=0 ,1,0)  where  SysId = ? ";
		myCommand = new OleDbCommand(LSql, myConnection);
		// SysId must be an integer string; otherwise int.Parse throws a FormatException and the
		// general catch reports it.
		myCommand.Parameters.AddWithValue("@SysId", int.Parse(LSysId));
		myCommand.ExecuteNonQuery();
		myConnection.Close();
	}
	catch (OleDbException  se)
	{
		myConnection.Close();
		Response.Write("<script>alert('提示信息！ " + se.Message.ToString().Replace("'", " ").Replace("\r\n", " ") +" ')</script>"); 
	}
	catch (System.Exception  ex)
	{
		myConnection.Close();
		Response.Write("<script>alert('错误信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ")+ "')</script>");
	}
}

/// <summary>
/// Toggles the ExclusiveModeUse flag of the company in CommandName, using the same pattern as
/// UserStart_Command. The label is patched by hand, and the flip itself happens in SQL.
/// </summary>
protected void ExclusiveMode_Command(object sender, CommandEventArgs e)
{
	try
	{
		myConnection.Open();
		OleDbCommand myCommand ;
		string LSql="";
		string CoNo="";
		LinkButton myE=((LinkButton)sender);
		CoNo = e.CommandName.ToString();

		// Uses the company-based ID given in ImageShow. A missing label throws before the UPDATE,
		// leaving the flag unchanged.
		Label LabS=(Label)this.FindControl("LabExclusiveMode" + CoNo);//FindControl只能查找控件
		
		if(e.CommandArgument.ToString() == "1")
		{
			LabS.Text="非独";
			myE.Text="独占";
			LabS.BackColor=Color.White;
		}
		else
		{
			LabS.Text="独占";
			LabS.BackColor=Color.Red;
			myE.Text="非独";
		}
		
		// The flag is a column of CoSystem, so every account of this company shows the new mode
		// after the next render.
		LSql="update CoSystem set ExclusiveModeUse =iif(ExclusiveModeUse=0 ,1,0)  where  Cono = ? ";
		myCommand = new OleDbCommand(LSql, myConnection);
		// CoNo is passed as a string parameter, not parsed, because the company key is compared as
		// text here.
		myCommand.Parameters.AddWithValue("@Cono", CoNo);
		myCommand.ExecuteNonQuery();
		myConnection.Close();
	}
	catch (OleDbException  se)
	{
		myConnection.Close();
		Response.Write("<script>alert('提示信息！ " + se.Message.ToString().Replace("'", " ").Replace("\r\n", " ") +" ')</script>"); 
	}
	catch (System.Exception  ex)
	{
		myConnection.Close();
		Response.Write("<script>alert('错误信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ")+ "')</script>");
	}
}

		/// <summary>
		/// Collects the checked rows of TableA into one DELETE statement with placeholders, and
		/// removes those rows from the table as it goes. It reads the first cell of each row as a
		/// CheckBox whose ID is the SysId and a TextBox whose text is a class_ID prefix. It returns
		/// false after writing an alert if anything throws. The caller owns the open connection.
		/// </summary>
		private bool DataDelete()
		{
			try
			{  
				string sDelete ;
				ArrayList sDeleteParams = new ArrayList();

				HtmlTableRow TableR;
				HtmlTableCell TableD;
				CheckBox ck;
				TextBox Tx;

				sDelete = "";
				// Four rows of TableA are left out of the count; the scan starts at index 3.
				int MyRowsNum=TableA.Rows.Count-4;

				int xi;
				xi=0;
				for (int i=0;i<MyRowsNum;i++)//从0开始
				{
					// xi counts the rows kept so far. A checked row is removed and the next row
					// moves into the same index, so xi only advances past unchecked rows. For
					// example, if rows 3 and 4 are both checked, index 3 is read twice.
					if(xi < TableA.Controls.Count - 4)
					{
						TableR=((HtmlTableRow)TableA.Controls[xi+3]);
						TableD=((HtmlTableCell)TableR.Controls[0]);		
						ck = ((CheckBox)TableD.Controls[0]);
						Tx = ((TextBox)TableD.Controls[1]);
						// Each checked row adds two conditions, its own SysID and every class_ID
						// starting with its prefix, so one statement deletes the account together
						// with every record whose class_ID starts with that prefix.
						if(ck.Checked)
						{
							if (sDelete == "")
							{
								sDelete = sDelete + "  SysID = ?";
                                sDelete = sDelete + "  or  class_ID like ?";
							}
							else
							{
								sDelete = sDelete + " or SysID  = ?";
                                sDelete = sDelete + " or class_ID like ?";
							}
							
							TableA.Rows.Remove(TableR);
							// The CheckBox ID must be numeric; otherwise int.Parse throws and the
							// whole delete is abandoned, returning false.
							sDeleteParams.Add(int.Parse(ck.ID));
							// The trailing % makes LIKE match every class_ID that starts with the
							// text. For example, 0102 matches 0102, 010203 and 01029.
							sDeleteParams.Add(Tx.Text + "%");
						}
						else
						{
							xi=xi + 1;
						}
					}
				}

				// When nothing is checked, no command is sent and the method still returns true.
				if (sDelete !="")
				{   
					OleDbCommand myCommand=new OleDbCommand();
					myCommand.Connection = myConnection;			//连接到数据库
					myCommand.CommandText = "Delete  From ManageAdmin where  " + sDelete ;
					for (int p=0;p<sDeleteParams.Count;p++)
					{
						// OleDb binds ? placeholders by position and ignores the names, so the
						// values must be added in the same order as the conditions were appended:
						// SysID first, then the prefix, for each checked row.
						myCommand.Parameters.AddWithValue("@P" + p.ToString(), sDeleteParams[p]);
					}
					myCommand.ExecuteNonQuery();
				}
				return true;
			}
			catch (OleDbException  se)
			{
				Response.Write("<script>alert('提示信息！ " + se.Message.ToString().Replace("'", " ").Replace("\r\n", " ") +" ')</script>"); 
				// A false result tells ButDelete_Click to stop after closing the connection.
				return false ;
			}
			catch (System.Exception  ex)
			{
				Response.Write("<script>alert('错误信息！ \\r"+ ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ")+ "')</script>");
				return false ;
			}
		}
		/// <summary>
		/// Opens the shared connection around DataDelete, because DataDelete only uses it and never
		/// opens or closes it.
		/// </summary>
		protected void ButDelete_Click(object sender, System.EventArgs e)
		{
			try
			{  
				myConnection.Open();
				if (!DataDelete())
				{
					myConnection.Close();
					return ;
				}

				myConnection.Close();

			}
			catch (OleDbException  se)
			{
				Response.Write("<script>alert('提示信息！ " + se.Message.ToString().Replace("'", " ").Replace("\r\n", " ") +" ')</script>"); 
			}
			catch (System.Exception  ex)
			{
				Response.Write("<script>alert('错误信息！ \\r"+ ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ")+ "')</script>");
			}
		}

		/// <summary>
		/// Inverts the checkbox in the first cell of each row from index 3 onward: checked becomes
		/// unchecked and unchecked becomes checked. Nothing is written to the database.
		/// </summary>
		protected void allselect_Click(object sender, System.EventArgs e)
		{
			try
			{  
				HtmlTableRow TableR;
				HtmlTableCell TableD;
				int MyRowsNum=TableA.Rows.Count-4;
				for (int i=0;i<MyRowsNum;i++)//从0开始
				{
					// This bound only stops reads past the end of the control list. The count
					// itself already excludes four rows.
					if(i < TableA.Controls.Count )
					{
						TableR=((HtmlTableRow)TableA.Controls[i+3]);
						TableD=((HtmlTableCell)TableR.Controls[0]);		
						CheckBox ck = ((CheckBox)TableD.Controls[0]);
						if(ck.Checked)
						{
							ck.Checked =false;
						}
						else
						{
							ck.Checked =true;
						}
					}
				}
			}
			catch (OleDbException  se)
			{
				Response.Write("<script>alert('提示信息！ " + se.Message.ToString().Replace("'", " ").Replace("\r\n", " ") +" ')</script>"); 
			}
			catch (System.Exception  ex)
			{
				Response.Write("<script>alert('错误信息！ \\r"+ ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ")+ "')</script>");
			}
		}


		/// <summary>
		/// Sends the browser to the same page with the chosen page number, and Page_Load renders
		/// that page on the next request. The URL carries only Pageid, so the status, sort and
		/// level query values are not passed along.
		/// </summary>
		protected void DDPage_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			myConnection.Open();
			// Passing false does not end the response, so the Close on the next line still runs.
			Response.Redirect("admin_super.aspx?Pageid="+this.DDPage.Value,false);
			myConnection.Close();
		}

		protected void ButAdd_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Toggles the unpass flag of the checked rows through ButDataStop, then renders the page
		/// named by DDPage again. The second render happens after the update, so the rows it adds
		/// show the new flags.
		/// </summary>
		protected void ButStop_Click(object sender, System.EventArgs e)
		{
			try
			{  
				myConnection.Open();
				if (!ButDataStop())
				{
					myConnection.Close();
					return ;
				}
				myConnection.Close();

				// DDPage.Value must be a page number; a non-numeric value throws, and the general
				// catch reports it.
				NowPage=int.Parse(DDPage.Value); 
				ImageShow(NowPage);			//为分页定义的方法

			}
			catch (OleDbException  se)
			{
				Response.Write("<script>alert('提示信息！ " + se.Message.ToString().Replace("'", " ").Replace("\r\n", " ") +" ')</script>"); 
			}
			catch (System.Exception  ex)
			{
				Response.Write("<script>alert('错误信息！ \\r"+ ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ")+ "')</script>");
			}
		}
		/// <summary>
		/// Reads the rows of TableA after index 3 and builds one UPDATE that flips unpass for every
		/// checked SysId. It returns false and writes an alert if anything throws. The caller owns
		/// the open connection.
		/// </summary>
		private bool ButDataStop()
		{
			try
			{  
				string sStop ;
				ArrayList sStopParams = new ArrayList();
				HtmlTableRow TableR;
				HtmlTableCell TableD;
				CheckBox ck;
				TextBox Tbox;

				sStop="";
				int MyRowsNum=TableA.Rows.Count-4;

				int xi;
				xi=0;
				for (int i=0;i<MyRowsNum;i++)//从0开始
				{
					// Always reads index 3 and removes that row at the end of the iteration, so
					// each pass takes the next row from the front. After the loop, all the counted
					// rows are gone from TableA.
					TableR=((HtmlTableRow)TableA.Controls[3]);
					TableD=((HtmlTableCell)TableR.Controls[0]);		
					ck = ((CheckBox)TableD.Controls[0]);
					Tbox = ((TextBox)TableD.Controls[1]);
					if(ck.Checked)
					{
						if (sStop == "")
						{
							sStop = sStop + "  SysID = ?";
						}
						else
						{
							sStop = sStop + " or SysID  = ?";
						}
						// Only the SysId is collected; the SQL flip below turns 0 into 1 and any
						// other value into 0 for each selected account.
						sStopParams.Add(int.Parse(ck.ID));
					}
					else
					{
						xi=xi + 1;
					}
					TableA.Rows.Remove(TableR);
				}
				if (sStop !="")
				{   
					OleDbCommand myCommand=new OleDbCommand();
					myCommand.Connection = myConnection;			//连接到数据库
					// Every selected account is flipped in one statement. Placeholders are bound
					// by position in the order the ids were collected.
					myCommand.CommandText = "update ManageAdmin set unpass =iif(unpass=0 ,1,0)  where  " + sStop ;
					for (int p=0;p<sStopParams.Count;p++)
					{
						myCommand.Parameters.AddWithValue("@P" + p.ToString(), sStopParams[p]);
					}
					myCommand.ExecuteNonQuery();
				}

				return true;
			}
			catch (OleDbException  se)
			{
				Response.Write("<script>alert('提示信息！ " + se.Message.ToString().Replace("'", " ").Replace("\r\n", " ") +" ')</script>"); 
				return false ;
			}
			catch (System.Exception  ex)
			{
				Response.Write("<script>alert('错误信息！ \\r"+ ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ")+ "')</script>");
				return false ;
			}
		}

		/// <summary>
		/// Resets the password of every manager account and every member of the company in
		/// CommandName. The new stored value is the EncryptToNum result of the user id followed by
		/// the fixed suffix from the tooltip, so each account gets a different stored string. Mode
		/// "1" is used, with one key string for ManageAdmin and another for SystemUsers.
		/// </summary>
		protected void LinkButPwdAll_Click(object sender, CommandEventArgs e)
		{
			try
			{
				myConnection.Open();
				OleDbCommand myCommand ;
				string LSql="";
				string LCono="";
				LCono = e.CommandName.ToString();


				ClsEncrypt myEncrypt=new ClsEncrypt();
				string LUserId;
				// The company number is embedded in the SQL text, with each single quote doubled
				// so the value stays inside the quoted literal. For example, A'B becomes A''B.
				LSql= "select   sysid,AdminId  FROM ManageAdmin   where  Cono = '" + LCono.Replace("'", "''") + "' ";
          
                  DataSet MyDataSetB = new DataSet();
                  ClsDataManage MyDataManage = new ClsDataManage();
                  MyDataManage.SetMyConnection = myConnection;

                  // ClsDataManage fills the DataSet through the page connection, which must
                  // already be open at this point.
                  MyDataManage.GetDataSet(ref MyDataSetB,LSql);

                  for(int i=0;i < MyDataSetB.Tables[0].Rows.Count ;i++)
                  {
                        DataRow MyDataRow = MyDataSetB.Tables[0].Rows[i];
                        LUserId = MyDataRow["AdminId"].ToString();


                        string StrReplaced;
                        // The clear text is the AdminId followed by the fixed suffix, and the same
                        // conversion is applied to each account in turn.
                        StrReplaced = myEncrypt.EncryptToNum(LUserId + "123456", "01234567", "1");
                        
                        // The update matches on AdminId alone, so any ManageAdmin row with that
                        // AdminId is changed, including rows outside this company.
                        LSql="update ManageAdmin set [pwd] =  ? where AdminId = ? ";
                        myCommand = new OleDbCommand(LSql, myConnection);
                        myCommand.Parameters.AddWithValue("@pwd", StrReplaced);
                        myCommand.Parameters.AddWithValue("@AdminId", LUserId);
                        myCommand.ExecuteNonQuery();
                  }

                  // Members are matched by company number the same way as the admins above, and
                  // updated by UserId alone.
                  LSql= "select   sysid,UserId  FROM SystemUsers   where  Cono = '" + LCono.Replace("'", "''") + "' ";
				myCommand = new OleDbCommand(LSql, myConnection);
                  MyDataSetB = new DataSet();
                  MyDataManage.GetDataSet(ref MyDataSetB, LSql);
                  for (int i = 0; i < MyDataSetB.Tables[0].Rows.Count; i++)
                  {
                      DataRow MyDataRow = MyDataSetB.Tables[0].Rows[i];
                      LUserId = MyDataRow["UserId"].ToString();

                      string StrReplaced;
                      // Members use a different key string from the admin accounts above, so the
                      // two tables cannot share stored values even for the same id.
                      StrReplaced = myEncrypt.EncryptToNum(LUserId + "123456", "CHANGEME", "1");

                      LSql = "update SystemUsers set [userpassword] =  ? where UserId = ? ";
                      myCommand = new OleDbCommand(LSql, myConnection);
                      myCommand.Parameters.AddWithValue("@userpassword", StrReplaced);
                      myCommand.Parameters.AddWithValue("@UserId", LUserId);
                      myCommand.ExecuteNonQuery();
                  }

				myConnection.Close();
				// This success alert is written only if every update ran; any exception skips it
				// and shows the error alert instead.
				Response.Write("<script>alert('全部管理及会员重新设置完成！')</script>");
			}
			catch (OleDbException  se)
			{
				Response.Write("<script>alert('提示信息！ " + se.Message.ToString().Replace("'", " ").Replace("\r\n", " ") +" ')</script>"); 
			}
			catch (System.Exception  ex)
			{
				Response.Write("<script>alert('错误信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ")+ "')</script>");
			}
		}


		/// <summary>
		/// Resets the password of the single account whose SysId is in CommandName. The stored
		/// value is derived from that account's AdminId followed by the fixed suffix, using the key
		/// and mode "1" that LinkButPwdAll_Click uses for admins.
		/// </summary>
		protected void LinkButPwd_Click(object sender, CommandEventArgs e)
		{
			try
			{
				myConnection.Open();
				OleDbCommand myCommand ;
				string LSql="";
				string LSysId="";
				LSysId = e.CommandName.ToString();


				ClsEncrypt myEncrypt=new ClsEncrypt();
				string LAdminId;
				// SysId goes through int.Parse and back to a string, so only a number reaches the
				// SQL text. Non-numeric input throws before any query runs.
				LSql= "select   sysid,AdminId  FROM ManageAdmin   where  sysid = " + int.Parse(LSysId).ToString() + " ";
          
                  DataSet MyDataSetB = new DataSet();
                  ClsDataManage MyDataManage = new ClsDataManage();
                  MyDataManage.SetMyConnection = myConnection;

                  MyDataManage.GetDataSet(ref MyDataSetB, LSql);
                  for (int i = 0; i < MyDataSetB.Tables[0].Rows.Count; i++)
                  {
                      DataRow MyDataRow = MyDataSetB.Tables[0].Rows[i];
                      LAdminId = MyDataRow["AdminId"].ToString();


                        string StrReplaced;
                        StrReplaced = myEncrypt.EncryptToNum(LAdminId + "123456", "01234567", "1");
                        
                        // This update is keyed by SysId, unlike the company-wide reset, which keys
                        // on AdminId.
                        LSql="update ManageAdmin set [pwd] =  ? where  SysId = ? ";
                        myCommand = new OleDbCommand(LSql, myConnection);
                        myCommand.Parameters.AddWithValue("@pwd", StrReplaced);
                        myCommand.Parameters.AddWithValue("@SysId", int.Parse(LSysId));
                        myCommand.ExecuteNonQuery();

                  }


				myConnection.Close();
				Response.Write("<script>alert('重新设置完成！')</script>");
			}
			catch (OleDbException  se)
			{
				Response.Write("<script>alert('提示信息！ " + se.Message.ToString().Replace("'", " ").Replace("\r\n", " ") +" ')</script>"); 
			}
			catch (System.Exception  ex)
			{
				Response.Write("<script>alert('错误信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ")+ "')</script>");
			}
		}


		/// <summary>
		/// Deletes all data of one company across the company, account, member, log and game tables
		/// inside a single transaction. It then removes the clicked row from TableA. The company
		/// comes from the sender's CommandName and the row from its CommandArgument.
		/// </summary>
		protected void LinkButDel_Click(object sender, System.EventArgs e)
		{
			OleDbTransaction myTrans = null; 
			try
			{
				myConnection.Open();
				// ReadUncommitted is the isolation level given here. All deletes either commit
				// together or, on an OleDbException, are rolled back together.
				myTrans = myConnection.BeginTransaction(IsolationLevel.ReadUncommitted);
				OleDbCommand myCommand;
				string LSql="";
				string LSysId="";
				string LCono="";
				LinkButton myE=((LinkButton)sender);

				// CommandName holds CoNo, as set in ImageShow. Every DELETE below is keyed on it.
				LCono = myE.CommandName.ToString();

				//删除 公司表 
				LSql = "delete from CoSystem   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				// Once a local transaction is pending on a connection, ADO.NET requires every
				// command on that connection to be given the transaction; otherwise
				// ExecuteNonQuery throws an InvalidOperationException. This is why each command
				// below sets it.
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();


				//删除 管理员表 
				LSql = "delete From ManageAdmin   where  CoNo = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();

				//删除 消息记录表
				LSql="delete from T_MessageRecord   Where Cono = ? ";

				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();

				//删除 登录记录表
				LSql="delete from T_ManageLogin   Where Cono = ? ";

				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();

				//删除 用户表 
				LSql = "delete from SystemUsers   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();

				//删除 管理助手表 
				LSql = "delete from ManageAdmin_Helper   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();


				//删除 退水表 
				LSql = "delete from TmPlSetupAuto  Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();


				//删除信用金额表
				LSql = "delete from TmMoneyType   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();


				//删除TmClass 表
				LSql = "delete from TmClass   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();


				//删除TmClassUser 表
				LSql = "delete from TmClassUser   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();

				//删除种类表
				LSql = "delete from TmType   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();


				//删除tmNowWin不开奖 
				LSql = "delete from TmNoWin   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();


				//删除tmNoKJ取消开奖
				LSql = "delete from TmNoKJ   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();



				//删除开奖 结果表 tmWinManage

				LSql = "delete from tmWinManage   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();


				//删除开奖 结果表 tmWin

				LSql = "delete from tmWin   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();



				//
				//D3
				//
				//删除D3Class 表
				LSql = "delete from D3Class   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();


				//删除D3ClassUser 表
				LSql = "delete from D3ClassUser   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();

				//删除种类表
				LSql = "delete from D3Type   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();
				//删除D3NoDate 表
				LSql = "delete from D3NoDate   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();

				//删除D3NoWin不开奖 
				LSql = "delete from D3NoWin   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();


				//删除D3NoKJ取消开奖
				LSql = "delete from D3NoKJ   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();

				//删除 退水表 
				LSql = "delete from D3PlSetupAuto  Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();

				//删除开奖 结果表 D3WinManage

				LSql = "delete from D3WinManage   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();


				//删除开奖 结果表 D3Win

				LSql = "delete from D3Win   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();
				//
				//P3
				//
				//删除P3Class 表
				LSql = "delete from P3Class   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();


				//删除P3ClassUser 表
				LSql = "delete from P3ClassUser   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();

				//删除种类表
				LSql = "delete from P3Type   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();

				//删除 退水表 
				LSql = "delete from P3PlSetupAuto  Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();
				//删除P3NoDate 表
				LSql = "delete from P3NoDate   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();

				//删除P3NoWin不开奖 
				LSql = "delete from P3NoWin   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();


				//删除P3NoKJ取消开奖
				LSql = "delete from P3NoKJ   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();


				//删除开奖 结果表 P3WinManage

				LSql = "delete from P3WinManage   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();


				//删除开奖 结果表 P3Win

				LSql = "delete from P3Win   Where Cono = ? ";
				myCommand = new OleDbCommand(LSql, myConnection);
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@Cono", LCono);
				myCommand.ExecuteNonQuery();

				// The commit comes only after all the table deletes have succeeded. The on-page
				// row is removed afterwards, so the table only changes once the data is gone.
				myTrans.Commit();
				myConnection.Close();

				
				// CommandArgument holds the SysId, which matches the TabRow ID given to the row in
				// ImageShow.
				LSysId = myE.CommandArgument.ToString();
				HtmlTableRow TableR;
				TableR=(HtmlTableRow)TableA.FindControl("TabRow" + LSysId);
				TableA.Rows.Remove(TableR);
		}
		catch (OleDbException  se)
		{
			// myTrans is null only if Open or BeginTransaction failed. In that case there is
			// nothing to roll back.
			if (myTrans != null) myTrans.Rollback();
			myConnection.Close();
			Response.Write("<script>alert('提示信息！ " + se.Message.ToString().Replace("'", " ").Replace("\r\n", " ") +" ')</script>"); 
		}
		catch (System.Exception  ex)
		{
			Response.Write("<script>alert('错误信息！ \\r"+ ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ")+ "')</script>");
		}
		}

		/// <summary>
		/// Converts text with ClsEncrypt in mode "0". With TxtInit empty, it decodes TxtEncrypt
		/// into TxtDecryptor. Otherwise it encodes TxtInit, shows the result, and decodes it again
		/// so both directions can be compared on screen.
		/// </summary>
		protected void ButED_Click(object sender, System.EventArgs e)
		{
			string StrReplaced="";
			ClsEncrypt myEncrypt=new ClsEncrypt();

			if (this.TxtInit.Text == "")
			{
				StrReplaced= this.TxtEncrypt.Text;
				// This branch reads only TxtEncrypt and leaves it unchanged; only TxtDecryptor
				// receives output.
				this.TxtDecryptor.Text=  myEncrypt.DecryptorFromNum(StrReplaced, "CHANGEME", "0");
			}
			else
                { 
                StrReplaced= myEncrypt.EncryptToNum(this.TxtInit.Text ,"CHANGEME" ,"0");
                this.TxtEncrypt.Text= StrReplaced.ToString();
                // Decoding the value that was just encoded shows whether the two conversions
                // reverse each other for this input.
                this.TxtDecryptor.Text=  myEncrypt.DecryptorFromNum(StrReplaced, "CHANGEME", "0");
			}
		}

		/// <summary>
		/// Appends one row to TableB for each login record of the fixed sysClass, newest first,
		/// with UserId passed through Decryptor. Each click adds another copy of the listing.
		/// </summary>
		protected void Button1_Click(object sender, System.EventArgs e)
		{
			ClsEncrypt myEncrypt=new ClsEncrypt();
			try
			{  
				myConnection.Open();
				HtmlTableRow TableR;
				HtmlTableCell TableD;


				// The filter and sort are fixed in the query, so nothing from the request reaches
				// the SQL.
				OleDbCommand myCommand=new OleDbCommand("SELECT   SysId, UserId, UserNo, userIp, Userlongin, userKey, loginDate, sysClass   FROM CTmSysUserLogin   WHERE sysClass='6hc' ORDER BY loginDate DESC",myConnection); 
				OleDbDataReader myDataReader=myCommand.ExecuteReader(); 
				while(myDataReader.Read())
				{
					TableD=new HtmlTableCell();
					TableR = new HtmlTableRow(); 
					//-----------------------------
					TableD=new HtmlTableCell();
					TableD.InnerHtml="<P class=\"tdbg\"  align=\"right\">" + HttpUtility.HtmlEncode(myDataReader["SysId"].ToString()) + "</P>";
					TableR.Controls.Add(TableD);
					//-----------------------------
					TableD=new HtmlTableCell();
					// The decoded value is HTML-encoded like the other columns before going into
					// InnerHtml.
					TableD.InnerHtml="<P class=\"tdbg\"  align=\"right\">" + HttpUtility.HtmlEncode(myEncrypt.Decryptor(myDataReader["UserId"].ToString() ,"CHANGEME")) + "</P>";
					TableR.Controls.Add(TableD);
					//-----------------------------
					TableD=new HtmlTableCell();
					TableD.InnerHtml="<P class=\"tdbg\"  align=\"right\">" + HttpUtility.HtmlEncode(myDataReader["UserNo"].ToString()) + "</P>";
					TableR.Controls.Add(TableD);
					//-----------------------------
					TableD=new HtmlTableCell();
					TableD.InnerHtml="<P class=\"tdbg\"  align=\"right\">" + HttpUtility.HtmlEncode(myDataReader["userIp"].ToString()) + "</P>";
					TableR.Controls.Add(TableD);
					//-----------------------------
					TableD=new HtmlTableCell();
					TableD.InnerHtml="<P class=\"tdbg\"  align=\"right\">" + HttpUtility.HtmlEncode(myDataReader["loginDate"].ToString()) + "</P>";
					TableR.Controls.Add(TableD);
					//-----------------------------
					TableD=new HtmlTableCell();
					TableD.InnerHtml="<P class=\"tdbg\"  align=\"right\">" + HttpUtility.HtmlEncode(myDataReader["userKey"].ToString()) + "</P>";
					TableR.Controls.Add(TableD);
					//-----------------------------
					TableR.Attributes.Add("class", "m_rig_to");
					// Rows are added to the end of TableB, after any rows it already holds.
					TableB.Rows.Add(TableR);
				}

				myDataReader.Close();
				myConnection.Close();
		}
		catch (OleDbException  se)
		{
			myConnection.Close();
			Response.Write("<script>alert('提示信息！ " + se.Message.ToString().Replace("'", " ").Replace("\r\n", " ") +" ')</script>"); 
		}
		catch (System.Exception  ex)
		{
			myConnection.Close();
			Response.Write("<script>alert('错误信息！ \\r\\n\\r\\n"+ ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ")+ "')</script>");
		}
		}

		/// <summary>
		/// Encodes TxtInit in mode "1" into TxtEncrypt. This is the same conversion used for stored
		/// passwords elsewhere on this page.
		/// </summary>
		protected void Button2_Click(object sender, System.EventArgs e)
		{
			string StrReplaced;
			ClsEncrypt myEncrypt=new ClsEncrypt();

			StrReplaced= myEncrypt.EncryptToNum(this.TxtInit.Text ,"CHANGEME" ,"1");
			this.TxtEncrypt.Text= StrReplaced.ToString();
		}

		/// <summary>
		/// Same listing as Button1_Click, except that UserId is decoded with DecryptorFromNum in
		/// mode "0" instead of Decryptor.
		/// </summary>
		protected void Button3_Click(object sender, System.EventArgs e)
		{
			ClsEncrypt myEncrypt=new ClsEncrypt();
			try
			{  
				myConnection.Open();
				HtmlTableRow TableR;
				HtmlTableCell TableD;


				OleDbCommand myCommand=new OleDbCommand("SELECT   SysId, UserId, UserNo, userIp, Userlongin, userKey, loginDate, sysClass   FROM CTmSysUserLogin   WHERE sysClass='6hc' ORDER BY loginDate DESC",myConnection); 
				OleDbDataReader myDataReader=myCommand.ExecuteReader(); 
				while(myDataReader.Read())
				{
					TableD=new HtmlTableCell();
					TableR = new HtmlTableRow(); 
					//-----------------------------
					TableD=new HtmlTableCell();
					TableD.InnerHtml="<P class=\"tdbg\"  align=\"right\">" + HttpUtility.HtmlEncode(myDataReader["SysId"].ToString()) + "</P>";
					TableR.Controls.Add(TableD);
					//-----------------------------
					TableD=new HtmlTableCell();
					TableD.InnerHtml="<P class=\"tdbg\"  align=\"right\">" + HttpUtility.HtmlEncode(myEncrypt.DecryptorFromNum(myDataReader["UserId"].ToString() ,"CHANGEME","0")) + "</P>";
					TableR.Controls.Add(TableD);
					//-----------------------------
					TableD=new HtmlTableCell();
					TableD.InnerHtml="<P class=\"tdbg\"  align=\"right\">" + HttpUtility.HtmlEncode(myDataReader["UserNo"].ToString()) + "</P>";
					TableR.Controls.Add(TableD);
					//-----------------------------
					TableD=new HtmlTableCell();
					TableD.InnerHtml="<P class=\"tdbg\"  align=\"right\">" + HttpUtility.HtmlEncode(myDataReader["userIp"].ToString()) + "</P>";
					TableR.Controls.Add(TableD);
					//-----------------------------
					TableD=new HtmlTableCell();
					TableD.InnerHtml="<P class=\"tdbg\"  align=\"right\">" + HttpUtility.HtmlEncode(myDataReader["loginDate"].ToString()) + "</P>";
					TableR.Controls.Add(TableD);
					//-----------------------------
					TableD=new HtmlTableCell();
					TableD.InnerHtml="<P class=\"tdbg\"  align=\"right\">" + HttpUtility.HtmlEncode(myDataReader["userKey"].ToString()) + "</P>";
					TableR.Controls.Add(TableD);
					//-----------------------------
					TableR.Attributes.Add("class", "m_rig_to");
					TableB.Rows.Add(TableR);
				}

				myDataReader.Close();
				myConnection.Close();
		}
		catch (OleDbException  se)
		{
			myConnection.Close();
			Response.Write("<script>alert('提示信息！ " + se.Message.ToString().Replace("'", " ").Replace("\r\n", " ") +" ')</script>"); 
		}
		catch (System.Exception  ex)
		{
			myConnection.Close();
			Response.Write("<script>alert('错误信息！ \\r\\n\\r\\n"+ ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ")+ "')</script>");
		}
		}

		/// <summary>
		/// Shows the session timeout, which ASP.NET expresses in minutes.
		/// </summary>
		protected void Button4_Click(object sender, System.EventArgs e)
		{
			TextBox1.Text = Session.Timeout.ToString();
		}

		/// <summary>
		/// Applies EncryptToNum in mode "1" to the stored value of every row in three password
		/// tables, reading through the views and writing back by SysId. Each run converts whatever
		/// is stored at that moment, so a second click applies the conversion on top of the first.
		/// </summary>
		protected void ButPwd_Click(object sender, System.EventArgs e) //重新加密所有的密码
		{
			try
			{
				ClsEncrypt myEncrypt=new ClsEncrypt();
				myConnection.Open();
				OleDbCommand myCommand;
				string LSql="";
				string LSysId="";

				OleDbDataAdapter myDataAdapterA = null;
				// Every admin is loaded at once, ordered by class_Id. Each row is then updated
				// with its own parameterised statement.
				myDataAdapterA=new OleDbDataAdapter("select  sysid,class_Id,AdminId, CoNo,pwd FROM v_ManageAdmin   ORDER BY class_Id",myConnection);

				DataSet myDataSetA=new DataSet();
				myDataAdapterA.Fill(myDataSetA,"v_ManageAdmin");     

                DataRow MyDataRow;
				string LPwd;
				for (int i=0;i < myDataSetA.Tables["v_ManageAdmin"].Rows.Count;i++)
				{
                    MyDataRow = myDataSetA.Tables["v_ManageAdmin"].Rows[i];
					LSysId = MyDataRow["SysId"].ToString();


                    LPwd = MyDataRow["pwd"].ToString();
					// The input is the value already stored, not clear text, so the result depends
					// on how many times this button has run before.
					LPwd=myEncrypt.EncryptToNum(LPwd ,"CHANGEME" ,"1");

					LSql="update ManageAdmin  set pwd =? where SysId = ? ";
					myCommand = new OleDbCommand(LSql, myConnection);
					myCommand.Parameters.AddWithValue("@pwd", LPwd);
					myCommand.Parameters.AddWithValue("@SysId", int.Parse(LSysId));
					myCommand.ExecuteNonQuery();
				}

				// Members are read from v_SystemUsers but written to SystemUsers by SysId, so the
				// view must return the table's SysId.
				myDataAdapterA=new OleDbDataAdapter("select   SysId,UserId,username,CoNo,userpassword   From v_SystemUsers   ORDER BY class_Id",myConnection);

				myDataSetA=new DataSet();
				myDataAdapterA.Fill(myDataSetA,"v_SystemUsers");     

				for (int i=0;i < myDataSetA.Tables["v_SystemUsers"].Rows.Count;i++)
				{
                    MyDataRow = myDataSetA.Tables["v_SystemUsers"].Rows[i];
					LSysId = MyDataRow["SysId"].ToString();


                    LPwd = MyDataRow["userpassword"].ToString();
					LPwd=myEncrypt.EncryptToNum(LPwd ,"CHANGEME" ,"1");

					LSql="update SystemUsers  set userpassword =? where SysId = ? ";
					myCommand = new OleDbCommand(LSql, myConnection);
					myCommand.Parameters.AddWithValue("@userpassword", LPwd);
					myCommand.Parameters.AddWithValue("@SysId", int.Parse(LSysId));
					myCommand.ExecuteNonQuery();
				}



				// Helper accounts follow the same read, convert and write-back pattern as the two
				// tables above.
				myDataAdapterA=new OleDbDataAdapter("select  sysid,class_Id,AdminId, CoNo,pwd FROM v_ManageAdmin_Helper   ORDER BY class_Id",myConnection);

				myDataSetA=new DataSet();
				myDataAdapterA.Fill(myDataSetA,"v_ManageAdmin_Helper");     

				for (int i=0;i < myDataSetA.Tables["v_ManageAdmin_Helper"].Rows.Count;i++)
				{
                    MyDataRow = myDataSetA.Tables["v_ManageAdmin_Helper"].Rows[i];
					LSysId = MyDataRow["SysId"].ToString();


                    LPwd = MyDataRow["pwd"].ToString();
					LPwd=myEncrypt.EncryptToNum(LPwd ,"CHANGEME" ,"1");

					LSql="update ManageAdmin_Helper  set pwd =? where SysId = ? ";
					myCommand = new OleDbCommand(LSql, myConnection);
					myCommand.Parameters.AddWithValue("@pwd", LPwd);
					myCommand.Parameters.AddWithValue("@SysId", int.Parse(LSysId));
					myCommand.ExecuteNonQuery();
				}
				myConnection.Close();
			}
			catch (OleDbException  se)
			{
				myConnection.Close();
				Response.Write("<script>alert('提示信息！ " + se.Message.ToString().Replace("'", " ").Replace("\r\n", " ") +" ')</script>"); 
			}
			catch (System.Exception  ex)
			{
				myConnection.Close();
				Response.Write("<script>alert('错误信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ")+ "')</script>");
			}
		}

		/// <summary>
		/// Decodes TxtInit in mode "1" into TxtEncrypt, the reverse direction of Button2_Click.
		/// </summary>
		protected void Button5_Click(object sender, System.EventArgs e)
		{
			string StrReplaced;
			ClsEncrypt myEncrypt=new ClsEncrypt();

			StrReplaced= myEncrypt.DecryptorFromNum(this.TxtInit.Text ,"CHANGEME" ,"1");
			this.TxtEncrypt.Text= StrReplaced.ToString();
		}

		protected void LoginCord_Click(object sender, System.EventArgs e)
		{

		}

		protected void CmdAdd_ServerClick(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Copies template settings for the company typed into TxtCono, all inside one transaction.
		/// First come the per-company setup and type rows for the three game families. Then come
		/// class rows for each of the company's admins and class rows for each of its members. On
		/// an OleDbException, everything is rolled back.
		/// </summary>
		protected void Sub_Chip_Click(object sender, System.EventArgs e)
		{
			OleDbTransaction myTrans = null; 
			try
			{
				myConnection.Open();
				// The helper methods get this transaction passed in and attach it to their
				// commands, which they must do while it is pending on the connection.
				myTrans = myConnection.BeginTransaction(IsolationLevel.ReadUncommitted);
				OleDbCommand myCommand;
				string LCono="";

				OleDbDataReader myDataReader;

				// The company number is passed as both the ManageName value and the company key of
				// the company-level copies.
				LCono = this.TxtCono.Text;


				// 给部份表 新添加一行的  信誉度 设置
				TmPlSetupAuto_Add(LCono,LCono,myTrans);
                P3PlSetupAuto_Add(LCono, LCono, myTrans);
                D3PlSetupAuto_Add(LCono, LCono, myTrans);

				//玩法类型表
				TmTypeSys_Add(LCono,LCono,myTrans);
                D3TypeSys_Add(LCono, LCono, myTrans);
                P3TypeSys_Add(LCono, LCono, myTrans);

				// Lists the company's admins; each one receives its own class rows in the three
				// game families.
				myCommand = new OleDbCommand("SELECT  AdminId, Adminname,class_id ,CoNo FROM ManageAdmin   where CoNo = ?",myConnection); 
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@CoNo", this.TxtCono.Text);
				myDataReader = myCommand.ExecuteReader();  

				while(myDataReader.Read())
				{
					string LAdminId="";
                    string LClass_id = "";

					LAdminId = myDataReader["AdminId"].ToString();
					LClass_id = myDataReader["Class_id"].ToString();
					// The reader supplies the CoNo of each admin; because of the WHERE clause this
					// matches the value from TxtCono.
					LCono = myDataReader["CoNo"].ToString();

					//管理表
					// 给部份表 添加种类
					TmClass_Add(LAdminId,LClass_id,LCono,myTrans);
                    D3Class_Add(LAdminId, LClass_id, LCono, myTrans);
                    P3Class_Add(LAdminId, LClass_id, LCono, myTrans);


				}
				myDataReader.Close();

				// The same company number drives a second pass over the members; this runs after
				// the admin reader is closed.
				myCommand = new OleDbCommand("SELECT  UserId,username,CoNo,class_id,AdminId FROM SystemUsers   where CoNo = ?",myConnection); 
				myCommand.Transaction =myTrans;
				myCommand.Parameters.AddWithValue("@CoNo", this.TxtCono.Text);
				myDataReader = myCommand.ExecuteReader();  
				while(myDataReader.Read())
				{
					string LUserId=myDataReader["UserId"].ToString() ;
					string LCono2=myDataReader["CoNo"].ToString() ;
					string Class_id = myDataReader["class_id"].ToString();
					string LAdminId=myDataReader["AdminId"].ToString() ;
					// Each member gets class rows in all three families, tagged with the member's
					// class_id and AdminId.
					TmClassUser_Add(LUserId,LCono2 , Class_id,LAdminId, myTrans);
                    D3ClassUser_Add(LUserId, LCono2, Class_id, LAdminId, myTrans);
                    P3ClassUser_Add(LUserId, LCono2, Class_id, LAdminId, myTrans);
				}
				myDataReader.Close();

				// The commit comes only after both passes succeed. An OleDbException anywhere
				// rolls back every insert made so far.
				myTrans.Commit();
				myConnection.Close();
			}
			catch (OleDbException  se)
			{
				if (myTrans != null) myTrans.Rollback();
				myConnection.Close();
				Response.Write("<script>alert('提示信息！ " + se.Message.ToString().Replace("'", " ").Replace("\r\n", " ") +" ')</script>"); 
			}
			catch (System.Exception  ex)
			{
				Response.Write("<script>alert('错误信息！ \\r"+ ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ")+ "')</script>");
			}
		}

		/// <summary>
		/// Copies every TmClassSys template row into TmPlSetupAuto for one company, with ManageName
		/// and CoNo supplied by the caller. The NOT IN test skips classes the company already has.
		/// For example, if the template holds classes 1, 2 and 3 and the company already has 1,
		/// only 2 and 3 are inserted, so running it again adds nothing new.
		/// </summary>
		protected void TmPlSetupAuto_Add(string vAdminId ,string vCoNo,OleDbTransaction myTrans)
		{
                  OleDbCommand myCommand = new OleDbCommand("   INSERT INTO TmPlSetupAuto ( showid, TmClassId, TmClassName, ManageName, CoNo, tmsetupauto, tmje, TmPlB, TmPlC, TmPlD, TmPlE, TmPlF, TmPlG, TmStepMoney, TmStepPl, TmPlMin, TmStepPlManual, TmPlMax ) "
                        + "SELECT showid, TmClassId, TmClassName,  ?, ?, tmsetupauto, tmje, TmPlB, TmPlC, TmPlD, TmPlE, TmPlF, TmPlG, TmStepMoney, TmStepPl, TmPlMin, TmStepPlManual, TmPlMax  "
                        + "FROM TmClassSys  "
                        + "WHERE TmClassId not in  "
                        + " (  SELECT  TmClassId  FROM TmPlSetupAuto WHERE  CoNo  =?)", myConnection);
                  myCommand.Transaction = myTrans;
                  // The values follow the order of the ? marks: the two in the SELECT list first,
                  // then the one in the subquery. Both CoNo values are the same company number.
                  myCommand.Parameters.AddWithValue("@ManageName", vAdminId);
                  myCommand.Parameters.AddWithValue("@CoNo", vCoNo);
                  myCommand.Parameters.AddWithValue("@CoNoOld", vCoNo);
                  myCommand.ExecuteNonQuery();
            
        }


		/// <summary>
		/// Copies TmTypeSys rows into TmType for one company. Only type ids the company does not
		/// have yet are inserted, so repeated runs fill gaps instead of duplicating rows.
		/// </summary>
		protected void TmTypeSys_Add(string vAdminId ,string vCoNo,OleDbTransaction myTrans)
		{
                  OleDbCommand myCommand = new OleDbCommand("   INSERT INTO TmType ( GameType,TmClassId, TmTypeId, TmTypeName, TmTypeValue, TmTypeCaption, TmTypePl, TmTypePla, TmTypePl_B, TmTypePla_B, TmTypePl_C, TmTypePla_C, TmTypePl_D, TmTypePla_D, TmTypePl_E, TmTypePla_E, TmTypePl_F, TmTypePla_F, TmTypePl_G, TmTypePla_G, ManageDate, TmAwardJsgs, TmAwardJsgsa, ManageName, CoNo )"
                        + "SELECT GameType,TmClassId, TmTypeId, TmTypeName, TmTypeValue, TmTypeCaption, TmTypePl, TmTypePla, TmTypePl_B, TmTypePla_B, TmTypePl_C, TmTypePla_C, TmTypePl_D, TmTypePla_D, TmTypePl_E, TmTypePla_E, TmTypePl_F, TmTypePla_F, TmTypePl_G, TmTypePla_G, ManageDate, TmAwardJsgs, TmAwardJsgsa,  ?,?  "
                        + "FROM TmTypeSys  "
                        + "WHERE TmTypeId not in  "
                        + " (  SELECT  TmTypeId  FROM TmType  WHERE cono   =?)", myConnection);
                  myCommand.Transaction = myTrans;
                  myCommand.Parameters.AddWithValue("@ManageName", vAdminId);
                  myCommand.Parameters.AddWithValue("@CoNo", vCoNo);
                  myCommand.Parameters.AddWithValue("@CoNoOld", vCoNo);
                  myCommand.ExecuteNonQuery();
            
        }

		/// <summary>
		/// Copies TmClassSys rows into TmClass for one admin, tagged with the company and class_id.
		/// The NOT IN test keys on AdminId, so each admin gets at most one copy of each template
		/// class from this method.
		/// </summary>
		protected void TmClass_Add(string vAdminId, string vClass_id,string vCoNo,OleDbTransaction myTrans)
		{
                  OleDbCommand myCommand = new OleDbCommand("  INSERT INTO TmClass ( showid, GameType,TmClassId, TmClassName, TmClassMeom, TmTypeFs, TmTypeFsB, TmTypeFsC, TmTypeFsD, TmTypeFsE, TmTypeFsF, TmTypeFsG, TmTypeDd, TmTypeDx, TmTypeDc, TmTypeDz, ManageName, CoNo, AdminId, class_id )"
                        + "SELECT showid, GameType,TmClassId, TmClassName, TmClassMeom, TmTypeFs, TmTypeFsB, TmTypeFsC, TmTypeFsD, TmTypeFsE, TmTypeFsF, TmTypeFsG, TmTypeDd, TmTypeDx, TmTypeDc, TmTypeDz, ?, ?,?,  ?  "
                        + "FROM TmClassSys  "
                        + "WHERE TmClassId not in  "
                        + " (  SELECT  TmClass.TmClassId  FROM TmClass WHERE  TmClass.AdminId  =?)", myConnection);
                  myCommand.Transaction = myTrans;
                  myCommand.Parameters.AddWithValue("@ManageName", vAdminId);
                  myCommand.Parameters.AddWithValue("@CoNo", vCoNo);
                  myCommand.Parameters.AddWithValue("@AdminId", vAdminId);
                  myCommand.Parameters.AddWithValue("@class_id", vClass_id);
                  // The fifth value feeds the subquery; the first four fill ManageName, CoNo,
                  // AdminId and class_id in that order.
                  myCommand.Parameters.AddWithValue("@AdminIdOld", vAdminId);
                  myCommand.ExecuteNonQuery();
            
        }

		/// <summary>
		/// Copies TmClassSys rows into TmClassUser for one member, skipping classes that UserId
		/// already has.
		/// </summary>
		protected void TmClassUser_Add(string vUserId ,string vCoNo ,string vclass_id ,string vAdminId,OleDbTransaction myTrans)
		{
            OleDbCommand myCommand = new OleDbCommand("  INSERT INTO TmClassUser ( showid,GameType,TmClassId, TmClassName, TmTypeFs, TmTypeFsB, TmTypeFsC, TmTypeFsD, TmTypeDx, TmTypeDz, TmTypeDc, TmTypeDd, ManageName, UserId,CoNo,class_id,AdminId )"
                  + "SELECT showid,GameType,TmClassId,TmClassName,TmTypeFs, TmTypeFsB, TmTypeFsC, TmTypeFsD, TmTypeDx, TmTypeDz, TmTypeDc, TmTypeDd, ?, ?, ?, ?, ?  "
                  + "FROM TmClassSys  "
                  + "WHERE TmClassId not in  "
                  + " (  SELECT  TmClassId  FROM TmClassUser  WHERE  UserId  =?)", myConnection);
            myCommand.Transaction = myTrans;
            // ManageName receives the company number here, not an admin id. The next four values
            // fill UserId, CoNo, class_id and AdminId in placeholder order, and the last one feeds
            // the subquery.
            myCommand.Parameters.AddWithValue("@ManageName", vCoNo);
            myCommand.Parameters.AddWithValue("@UserId", vUserId);
            myCommand.Parameters.AddWithValue("@CoNo", vCoNo);
            myCommand.Parameters.AddWithValue("@class_id", vclass_id);
            myCommand.Parameters.AddWithValue("@AdminId", vAdminId);
            myCommand.Parameters.AddWithValue("@UserIdOld", vUserId);
            myCommand.ExecuteNonQuery();

        }



        /// <summary>
        /// Same copy as TmPlSetupAuto_Add, but from D3ClassSys into D3PlSetupAuto. Classes the
        /// company already has are skipped.
        /// </summary>
        protected void D3PlSetupAuto_Add(string vAdminId, string vCoNo, OleDbTransaction myTrans)
        {
            OleDbCommand myCommand = new OleDbCommand("   INSERT INTO D3PlSetupAuto  ( showid, TmClassId, TmClassName, ManageName, CoNo, tmsetupauto, tmje, TmPlB, TmPlC, TmPlD, TmPlE, TmPlF, TmPlG, TmStepMoney, TmStepPl, TmPlMin, TmStepPlManual, TmPlMax ) "
                  + "SELECT showid, TmClassId, TmClassName,  ?, ?, tmsetupauto, tmje, TmPlB, TmPlC, TmPlD, TmPlE, TmPlF, TmPlG, TmStepMoney, TmStepPl, TmPlMin, TmStepPlManual, TmPlMax  "
                  + "FROM D3ClassSys  "
                  + "WHERE TmClassId not in  "
                  + " (  SELECT  TmClassId  FROM D3PlSetupAuto WHERE  CoNo  =?)", myConnection);
            myCommand.Transaction = myTrans;
            myCommand.Parameters.AddWithValue("@ManageName", vAdminId);
            myCommand.Parameters.AddWithValue("@CoNo", vCoNo);
            myCommand.Parameters.AddWithValue("@CoNoOld", vCoNo);
            myCommand.ExecuteNonQuery();

        }


        /// <summary>
        /// Same as TmTypeSys_Add for the D3 tables. Its column list ends at the D pricing columns,
        /// as the D3 template does.
        /// </summary>
        protected void D3TypeSys_Add(string vAdminId, string vCoNo, OleDbTransaction myTrans)
        {
            OleDbCommand myCommand = new OleDbCommand("   INSERT INTO D3Type ( GameType,TmClassId, TmTypeId, TmTypeName, TmTypeValue, TmTypeCaption, TmTypePl, TmTypePla, TmTypePl_B, TmTypePla_B, TmTypePl_C, TmTypePla_C, TmTypePl_D, TmTypePla_D, ManageDate, TmAwardJsgs, TmAwardJsgsa, ManageName, CoNo )"
                  + "SELECT GameType,TmClassId, TmTypeId, TmTypeName, TmTypeValue, TmTypeCaption, TmTypePl, TmTypePla, TmTypePl_B, TmTypePla_B, TmTypePl_C, TmTypePla_C, TmTypePl_D, TmTypePla_D,  ManageDate, TmAwardJsgs, TmAwardJsgsa,  ?,?  "
                  + "FROM D3TypeSys  "
                  + "WHERE TmTypeId not in  "
                  + " (  SELECT  TmTypeId  FROM D3Type  WHERE cono   =?)", myConnection);
            myCommand.Transaction = myTrans;
            myCommand.Parameters.AddWithValue("@ManageName", vAdminId);
            myCommand.Parameters.AddWithValue("@CoNo", vCoNo);
            myCommand.Parameters.AddWithValue("@CoNoOld", vCoNo);
            myCommand.ExecuteNonQuery();

        }

        /// <summary>
        /// Same as TmClass_Add for the D3 tables, without the extra memo and E to G columns.
        /// Duplicates are skipped per AdminId.
        /// </summary>
        protected void D3Class_Add(string vAdminId, string vClass_id, string vCoNo, OleDbTransaction myTrans)
        {
            OleDbCommand myCommand = new OleDbCommand("  INSERT INTO D3Class ( showid, GameType,TmClassId, TmClassName, TmTypeFs, TmTypeFsB, TmTypeFsC, TmTypeFsD,  TmTypeDd, TmTypeDx, TmTypeDc, TmTypeDz, ManageName, CoNo, AdminId, class_id )"
                  + "SELECT showid, GameType,TmClassId, TmClassName,TmTypeFs, TmTypeFsB, TmTypeFsC, TmTypeFsD,  TmTypeDd, TmTypeDx, TmTypeDc, TmTypeDz, ?, ?,?,  ?  "
                  + "FROM D3ClassSys  "
                  + "WHERE TmClassId not in  "
                  + " (  SELECT   TmClassId  FROM D3Class WHERE  AdminId  =?)", myConnection);
            myCommand.Transaction = myTrans;
            myCommand.Parameters.AddWithValue("@ManageName", vAdminId);
            myCommand.Parameters.AddWithValue("@CoNo", vCoNo);
            myCommand.Parameters.AddWithValue("@AdminId", vAdminId);
            myCommand.Parameters.AddWithValue("@class_id", vClass_id);
            myCommand.Parameters.AddWithValue("@AdminIdOld", vAdminId);
            myCommand.ExecuteNonQuery();

        }

        /// <summary>
        /// Same as TmClassUser_Add for the D3 tables. ManageName gets the company number, and
        /// duplicates are skipped per UserId.
        /// </summary>
        protected void D3ClassUser_Add(string vUserId, string vCoNo, string vclass_id, string vAdminId, OleDbTransaction myTrans)
        {
            OleDbCommand myCommand = new OleDbCommand("  INSERT INTO D3ClassUser ( showid,GameType,TmClassId, TmClassName, TmTypeFs, TmTypeFsB, TmTypeFsC, TmTypeFsD, TmTypeDx, TmTypeDz, TmTypeDc, TmTypeDd, ManageName, UserId,CoNo,class_id,AdminId )"
                  + "SELECT showid,GameType,TmClassId,TmClassName,TmTypeFs, TmTypeFsB, TmTypeFsC, TmTypeFsD, TmTypeDx, TmTypeDz, TmTypeDc, TmTypeDd, ?, ?, ?, ?, ?  "
                  + "FROM D3ClassSys  "
                  + "WHERE TmClassId not in  "
                  + " (  SELECT  TmClassId  FROM D3ClassUser  WHERE  UserId  =?)", myConnection);
            myCommand.Transaction = myTrans;
            myCommand.Parameters.AddWithValue("@ManageName", vCoNo);
            myCommand.Parameters.AddWithValue("@UserId", vUserId);
            myCommand.Parameters.AddWithValue("@CoNo", vCoNo);
            myCommand.Parameters.AddWithValue("@class_id", vclass_id);
            myCommand.Parameters.AddWithValue("@AdminId", vAdminId);
            myCommand.Parameters.AddWithValue("@UserIdOld", vUserId);
            myCommand.ExecuteNonQuery();

        }

        //
        //P3
        //
        protected void P3PlSetupAuto_Add(string vAdminId, string vCoNo, OleDbTransaction myTrans)
        {
            // Same copy as TmPlSetupAuto_Add, from P3ClassSys into P3PlSetupAuto, skipping classes
            // the company already has.
            OleDbCommand myCommand = new OleDbCommand("   INSERT INTO P3PlSetupAuto  ( showid, TmClassId, TmClassName, ManageName, CoNo, tmsetupauto, tmje, TmPlB, TmPlC, TmPlD, TmPlE, TmPlF, TmPlG, TmStepMoney, TmStepPl, TmPlMin, TmStepPlManual, TmPlMax ) "
                  + "SELECT showid, TmClassId, TmClassName,  ?, ?, tmsetupauto, tmje, TmPlB, TmPlC, TmPlD, TmPlE, TmPlF, TmPlG, TmStepMoney, TmStepPl, TmPlMin, TmStepPlManual, TmPlMax  "
                  + "FROM P3ClassSys  "
                  + "WHERE TmClassId not in  "
                  + " (  SELECT  TmClassId  FROM P3PlSetupAuto WHERE  CoNo  =?)", myConnection);
            myCommand.Transaction = myTrans;
            myCommand.Parameters.AddWithValue("@ManageName", vAdminId);
            myCommand.Parameters.AddWithValue("@CoNo", vCoNo);
            myCommand.Parameters.AddWithValue("@CoNoOld", vCoNo);
            myCommand.ExecuteNonQuery();

        }


        /// <summary>
        /// Same as D3TypeSys_Add for the P3 tables. The parameter order is ManageName, CoNo, then
        /// the CoNo used by the subquery.
        /// </summary>
        protected void P3TypeSys_Add(string vAdminId, string vCoNo, OleDbTransaction myTrans)
        {
            OleDbCommand myCommand = new OleDbCommand("   INSERT INTO P3Type ( GameType,TmClassId, TmTypeId, TmTypeName, TmTypeValue, TmTypeCaption, TmTypePl, TmTypePla, TmTypePl_B, TmTypePla_B, TmTypePl_C, TmTypePla_C, TmTypePl_D, TmTypePla_D, ManageDate, TmAwardJsgs, TmAwardJsgsa, ManageName, CoNo )"
                  + "SELECT GameType,TmClassId, TmTypeId, TmTypeName, TmTypeValue, TmTypeCaption, TmTypePl, TmTypePla, TmTypePl_B, TmTypePla_B, TmTypePl_C, TmTypePla_C, TmTypePl_D, TmTypePla_D,  ManageDate, TmAwardJsgs, TmAwardJsgsa,  ?,?  "
                  + "FROM P3TypeSys  "
                  + "WHERE TmTypeId not in  "
                  + " (  SELECT  TmTypeId  FROM P3Type  WHERE cono   =?)", myConnection);
            myCommand.Transaction = myTrans;
            myCommand.Parameters.AddWithValue("@ManageName", vAdminId);
            myCommand.Parameters.AddWithValue("@CoNo", vCoNo);
            myCommand.Parameters.AddWithValue("@CoNoOld", vCoNo);
            myCommand.ExecuteNonQuery();

        }

        /// <summary>
        /// Same as D3Class_Add for the P3 tables. The last parameter repeats the AdminId for the
        /// NOT IN test.
        /// </summary>
        protected void P3Class_Add(string vAdminId, string vClass_id, string vCoNo, OleDbTransaction myTrans)
        {
            OleDbCommand myCommand = new OleDbCommand("  INSERT INTO P3Class ( showid,GameType, TmClassId, TmClassName, TmTypeFs, TmTypeFsB, TmTypeFsC, TmTypeFsD,  TmTypeDd, TmTypeDx, TmTypeDc, TmTypeDz, ManageName, CoNo, AdminId, class_id )"
                  + "SELECT showid,GameType, TmClassId, TmClassName,TmTypeFs, TmTypeFsB, TmTypeFsC, TmTypeFsD,  TmTypeDd, TmTypeDx, TmTypeDc, TmTypeDz, ?, ?,?,  ?  "
                  + "FROM P3ClassSys  "
                  + "WHERE TmClassId not in  "
                  + " (  SELECT   TmClassId  FROM P3Class WHERE  AdminId  =?)", myConnection);
            myCommand.Transaction = myTrans;
            myCommand.Parameters.AddWithValue("@ManageName", vAdminId);
            myCommand.Parameters.AddWithValue("@CoNo", vCoNo);
            myCommand.Parameters.AddWithValue("@AdminId", vAdminId);
            myCommand.Parameters.AddWithValue("@class_id", vClass_id);
            myCommand.Parameters.AddWithValue("@AdminIdOld", vAdminId);
            myCommand.ExecuteNonQuery();

        }

        /// <summary>
        /// Same as TmClassUser_Add for the P3 tables. ManageName gets the company number, and
        /// duplicates are skipped per UserId.
        /// </summary>
        protected void P3ClassUser_Add(string vUserId, string vCoNo, string vclass_id, string vAdminId, OleDbTransaction myTrans)
        {
            OleDbCommand myCommand = new OleDbCommand("  INSERT INTO P3ClassUser ( showid,GameType,TmClassId, TmClassName, TmTypeFs, TmTypeFsB, TmTypeFsC, TmTypeFsD, TmTypeDx, TmTypeDz, TmTypeDc, TmTypeDd, ManageName, UserId,CoNo,class_id,AdminId  )"
                  + "SELECT showid,GameType,TmClassId,TmClassName,TmTypeFs, TmTypeFsB, TmTypeFsC, TmTypeFsD, TmTypeDx, TmTypeDz, TmTypeDc, TmTypeDd, ?, ?, ?, ?, ?  "
                  + "FROM P3ClassSys  "
                  + "WHERE TmClassId not in  "
                  + " (  SELECT  TmClassId  FROM P3ClassUser  WHERE  UserId  =?)", myConnection);
            myCommand.Transaction = myTrans;
            myCommand.Parameters.AddWithValue("@ManageName", vCoNo);
            myCommand.Parameters.AddWithValue("@UserId", vUserId);
            myCommand.Parameters.AddWithValue("@CoNo", vCoNo);
            myCommand.Parameters.AddWithValue("@class_id", vclass_id);
            myCommand.Parameters.AddWithValue("@AdminId", vAdminId);
            myCommand.Parameters.AddWithValue("@UserIdOld", vUserId);
            myCommand.ExecuteNonQuery();

        }
	}
