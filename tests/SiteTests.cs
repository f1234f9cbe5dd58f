/*
 * Drives the site end to end through one shared Site: each test logs in or registers with Browser,
 * acts on a page, then checks the page or the database through Site.Sql. The database lasts across
 * tests, so each test uses its own account ids, and tests that change every company's data run
 * inside OnCopy, which puts the file back afterwards.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class SiteTests : IClassFixture<Site>
{
    private const string Super = "/SysManage/admin_super.aspx";
    private const string Property = "/SysManage/WebTmProperty_Edit.aspx";
    private readonly Site site;

    public SiteTests(Site site)
    {
        this.site = site;
    }

    private Browser Admin()
    {
        var b = new Browser(site);
        b.Login("admin", "123456");
        return b;
    }

    /// <summary>
    /// Row action controls are named from this value, e.g. "UserP" + SysId.
    /// </summary>
    private static string SysId(string adminId)
    {
        return Site.Sql("SELECT SysId FROM ManageAdmin WHERE AdminId = '" + adminId + "'");
    }

    // Runs a job that changes every company's data, then puts the database back.
    private static void OnCopy(Action job)
    {
        // Backs the database up beside itself; the finally restores and deletes the copy even when
        // an assertion in job fails.
        Site.Sql(".backup '" + Site.Db + ".bak'");
        try { job(); }
        finally { Site.Sql(".restore '" + Site.Db + ".bak'"); File.Delete(Site.Db + ".bak"); }
    }

    [Fact]
    public void LoginReachesTheListAndEachRefusalShowsItsMessage()
    {
        var b = new Browser(site);
        b.Login("admin", "123456");
        Assert.Equal(Super, b.Url);
        Assert.Contains("id=\"TableA\"", b.Html);
        b.Register("login01");
        // login01 is disabled by setting unpass directly, so its correct password must still be
        // refused with code 1.
        Site.Sql("UPDATE ManageAdmin SET unpass = 1 WHERE AdminId = 'login01'");
        // Each case must end on the message page with the code System_Login returned and the
        // matching text.
        foreach (var (user, password, code, message) in new[] { ("nobody", "123456", "0", "用户不存在"),
            ("login01", "123456", "1", "无效用户"), ("admin", "654321", "2", "密码不匹配") })
        {
            b = new Browser(site);
            b.Login(user, password);
            Assert.Equal("/SysManage/WebMessagebox.aspx?MessageStr=" + code, b.Url);
            Assert.Contains(message, b.Html);
        }
    }

    [Fact]
    public void LogoutEndsTheSessionAndPagesSendToMainLogout()
    {
        var b = Admin();
        // After logout the session is gone, so each protected page must redirect to MainLogout.
        b.Get("/SysManage/MainLogout.aspx");
        Assert.Contains("sLogin.aspx", b.Html);
        b.Get(Super);
        Assert.Equal("/SysManage/MainLogout.aspx", b.Url);
        b.Get("/SysManage/Edit.aspx?AdminId=admin&CoNo=admin");
        Assert.Equal("/SysManage/MainLogout.aspx", b.Url);
        // Even the correct system password must not empty ManageAdmin while logged out.
        b.Post("/SysDataInit.aspx", "TxtSysPwd", "024123456", "ButDataInit", "x");
        Assert.Equal("/SysManage/MainLogout.aspx", b.Url);
        Assert.NotEqual("0", Site.Sql("SELECT count(*) FROM ManageAdmin"));
    }

    [Fact]
    public void ListFiltersSortsAndPages()
    {
        // Eleven companies page00 to page10 with class_id 900 to 910; only page00 has unpass 1.
        for (int i = 0; i < 11; i++)
        {
            Site.Sql($"INSERT INTO CoSystem (CoNo, CoName) VALUES ('page{i:00}', 'p'); INSERT INTO ManageAdmin (class_id, AdminId, Adminname, pwd, CoNo, unpass) VALUES ('9{i:00}', 'page{i:00}', 'p', '', 'page{i:00}', {(i == 0 ? 1 : 0)})");
        }
        var b = Admin();
        // User_Start=1 must list the disabled page00 and leave out the enabled page01.
        b.Get(Super + "?User_Start=1");
        Assert.Contains(">page00<", b.Html);
        Assert.DoesNotContain(">page01<", b.Html);
        b.Get(Super + "?Select_Tj=3&Select_Order=2");
        // Option 3 must come back selected, and the first two account ids must be in descending
        // ordinal order.
        Assert.Matches("<select name=\"Select_Tj\"[^>]*>(\\s*<option[^>]*>[^<]*</option>)*\\s*<option selected=\"selected\" value=\"3\"", b.Html);
        var ids = Regex.Matches(b.Html, ">([a-z]+\\d+)</A>");
        Assert.True(string.CompareOrdinal(ids[0].Groups[1].Value, ids[1].Groups[1].Value) > 0);
        // Choosing page 2 in DDPage must redirect to Pageid=2 and keep that option selected.
        b.Post(Super, "DDPage", "2");
        Assert.Equal(Super + "?Pageid=2", b.Url);
        Assert.Matches("<option selected=\"selected\" value=\"2\">2</option>", b.Html);
    }

    [Fact]
    public void RowActionsEnableExclusiveResetAndDelete()
    {
        var b = Admin();
        b.Register("rowact1");
        Site.Sql("INSERT INTO SystemUsers (class_id, UserId, username, userpassword, CoNo, AdminId) VALUES ('001001', 'rowmem1', 'm', 'old', 'rowact1', 'rowact1')");
        string id = SysId("rowact1");
        // The list is opened with AdminLevel=7, the level just given to this row.
        Site.Sql("UPDATE ManageAdmin SET AdminLevel = 7 WHERE AdminId = 'rowact1'");
        string list = Super + "?AdminLevel=7";

        // UserP toggles the account: after the first click login gives code 1, after the second it
        // succeeds again.
        b.Click(list, "UserP" + id);
        Assert.Equal("/SysManage/WebMessagebox.aspx?MessageStr=1", LastLogin("rowact1", "123456"));
        b.Click(list, "UserP" + id);
        Assert.Equal(Super, LastLogin("rowact1", "123456"));

        b.Click(list, "ExclusiveMode" + id);
        Assert.Equal("1", Site.Sql("SELECT ExclusiveModeUse FROM CoSystem WHERE CoNo = 'rowact1'"));

        // Pwd must make 123456 work again after pwd was overwritten; PwdAll must do the same and
        // also change the member's password from 'old'.
        Site.Sql("UPDATE ManageAdmin SET pwd = 'lost' WHERE AdminId = 'rowact1'");
        b.Click(list, "Pwd" + id);
        Assert.Equal("重新设置完成！", b.Alert());
        Assert.Equal(Super, LastLogin("rowact1", "123456"));

        Site.Sql("UPDATE ManageAdmin SET pwd = 'lost' WHERE AdminId = 'rowact1'");
        b.Click(list, "PwdAll" + id);
        Assert.Equal(Super, LastLogin("rowact1", "123456"));
        Assert.NotEqual("old", Site.Sql("SELECT userpassword FROM SystemUsers WHERE UserId = 'rowmem1'"));

        // UserDel must remove the row from the list and all of the company's rows in each listed
        // table.
        b.Click(list, "UserDel" + id);
        Assert.DoesNotContain("TabRow" + id, b.Html);
        foreach (string table in new[] { "CoSystem", "ManageAdmin", "SystemUsers", "TmClass", "TmType", "TmNoWin", "D3Class", "D3NoWin", "P3PlSetupAuto", "P3NoWin" })
        {
            Assert.Equal("0", Site.Sql("SELECT count(*) FROM " + table + " WHERE CoNo = 'rowact1'"));
        }
    }

    private string LastLogin(string user, string password)
    {
        // A fresh Browser carries no cookies, so the final Url is Super on success or the message
        // page on refusal.
        var b = new Browser(site);
        b.Login(user, password);
        return b.Url;
    }

    [Fact]
    public void ToolsEncryptShowRecordsTimeoutAndAddGameRows()
    {
        var b = Admin();
        // ButED must return the input in TxtDecryptor and digits in TxtEncrypt; Button2 and
        // Button5 then encrypt user7 and decrypt it back.
        b.Post(Super, "TxtInit", "hello", "ButED", "x");
        Assert.Equal("hello", b.Value("TxtDecryptor"));
        Assert.Matches("^\\d+$", b.Value("TxtEncrypt"));
        b.Post(Super, "TxtInit", "user7", "Button2", "x");
        string encrypted = b.Value("TxtEncrypt");
        b.Post(Super, "TxtInit", encrypted, "Button5", "x");
        Assert.Equal("user7", b.Value("TxtEncrypt"));

        // The login row holds user7 encrypted, so Button1's list must show it decrypted with the
        // address; Button3 shows the key and Button4 puts 20 in TextBox1.
        Site.Sql($"INSERT INTO CTmSysUserLogin (UserId, UserNo, userIp, userKey, sysClass) VALUES ('{encrypted}', '7', '10.1.2.3', 'key7', '6hc')");
        b.Post(Super, "Button1", "x");
        Assert.Contains(">user7</P>", b.Html);
        Assert.Contains(">10.1.2.3</P>", b.Html);
        b.Post(Super, "Button3", "x");
        Assert.Contains(">key7</P>", b.Html);
        b.Post(Super, "Button4", "x");
        Assert.Equal("20", b.Value("TextBox1"));

        b.Register("subchip1");
        // Removes subchip1's rows in three tables, so Sub_Chip must add back two rows each, plus
        // two TmClassUser rows for its member.
        Site.Sql("INSERT INTO SystemUsers (class_id, UserId, username, userpassword, CoNo, AdminId) VALUES ('001001', 'chipmem1', 'm', 'p', 'subchip1', 'subchip1');"
            + "DELETE FROM TmClass WHERE CoNo = 'subchip1'; DELETE FROM D3PlSetupAuto WHERE CoNo = 'subchip1'; DELETE FROM P3Type WHERE CoNo = 'subchip1'");
        b.Post(Super, "TxtCono", "subchip1", "Sub_Chip", "x");
        Assert.Equal("2", Site.Sql("SELECT count(*) FROM TmClass WHERE CoNo = 'subchip1'"));
        Assert.Equal("2", Site.Sql("SELECT count(*) FROM D3PlSetupAuto WHERE CoNo = 'subchip1'"));
        Assert.Equal("2", Site.Sql("SELECT count(*) FROM P3Type WHERE CoNo = 'subchip1'"));
        Assert.Equal("2", Site.Sql("SELECT count(*) FROM TmClassUser WHERE UserId = 'chipmem1'"));
    }

    [Fact]
    public void ReencryptAllPasswords()
    {
        var b = Admin();
        // ButPwd rewrites every stored password, so it runs in OnCopy and the admin login of other
        // tests keeps working.
        OnCopy(() =>
        {
            string before = Site.Sql("SELECT pwd FROM ManageAdmin WHERE AdminId = 'admin'");
            b.Post(Super, "ButPwd", "x");
            Assert.NotEqual(before, Site.Sql("SELECT pwd FROM ManageAdmin WHERE AdminId = 'admin'"));
        });
    }

    [Fact]
    public void RegisterCopiesTheGameRowsAndTheNewAdminLogsIn()
    {
        var b = new Browser(site);
        int noMax = int.Parse(Site.Sql("SELECT NoMax FROM T_CoSystem_Max"));
        b.Register("newco01");
        Assert.Contains("注册信息完成", b.Alert());
        // class_id is the old NoMax in three digits, so NoMax 5 gives "005", and NoMax then goes
        // up by one.
        Assert.Equal(noMax.ToString("000"), Site.Sql("SELECT class_id FROM ManageAdmin WHERE AdminId = 'newco01'"));
        Assert.Equal((noMax + 1).ToString(), Site.Sql("SELECT NoMax FROM T_CoSystem_Max"));
        Assert.Equal("d3", Site.Sql("SELECT UrlWinNoInfo FROM D3NoWin WHERE CoNo = 'newco01'"));
        // sqlite3 joins columns with '|', so an empty column between others shows as "||"; the
        // trailing '' column lets an empty CoBylawP3 show as "||" too.
        Assert.DoesNotContain("||", Site.Sql("SELECT CoBylaw, CoAgreement, CoBylawD3, CoBylawP3, '' FROM CoSystem WHERE CoNo = 'newco01'"));
        foreach (string table in new[] { "TmNoWin", "P3NoWin", "TmClass", "TmType", "TmMoneyType", "TmPlSetupAuto", "D3Class", "D3Type", "D3PlSetupAuto", "P3Class", "P3Type", "P3PlSetupAuto" })
        {
            Assert.NotEqual("0", Site.Sql("SELECT count(*) FROM " + table + " WHERE CoNo = 'newco01'"));
        }
        Assert.Equal(Super, LastLogin("newco01", "123456"));
    }

    [Fact]
    public void RegisterRefusesShortIdMismatchedPasswordsAndTakenId()
    {
        var b = new Browser(site);
        // A five-character id is refused as too short and makes no CoSystem row.
        b.Register("short");
        Assert.Contains("太短", b.Alert());
        b.Register("refuse1", "123456", "654321");
        Assert.Contains("确认密码不相同", b.Alert());
        // The first registration of refuse1 succeeds and the second is refused as taken, leaving
        // one ManageAdmin row.
        b.Register("refuse1");
        b.Register("refuse1");
        Assert.Contains("已经被占用", b.Alert());
        Assert.Equal("0", Site.Sql("SELECT count(*) FROM CoSystem WHERE CoNo = 'short'"));
        Assert.Equal("1", Site.Sql("SELECT count(*) FROM ManageAdmin WHERE AdminId = 'refuse1'"));
    }

    [Fact]
    public void CheckNameTellsFreeFromTaken()
    {
        var b = new Browser(site);
        b.Register("chknam1");
        b.Get("/SysManage/user_chkname.aspx?AdminId=chknam1");
        Assert.Contains("已经被占用", b.Alert());
        b.Get("/SysManage/user_chkname.aspx?AdminId=chknam2");
        Assert.Contains("可以使用", b.Alert());
    }

    [Fact]
    public void EditOpensSavesAndRefusesAWrongCode()
    {
        var b = Admin();
        b.Register("editco1");
        string page = "/SysManage/Edit.aspx?AdminId=editco1&CoNo=editco1";
        b.Get(page);
        Assert.Equal("editco1公司", b.Value("TxtCoName"));
        // Saving must call parent.EChipOver() in the reply and store both texts.
        b.Post(page, "TxtEditChip", "chip A", "TxtShowSub", "sub B", "ButData", "x");
        Assert.Contains("parent.EChipOver()", b.Html);
        Assert.Equal("chip A|sub B", Site.Sql("SELECT EditChip, SubShow FROM CoSystem WHERE CoNo = 'editco1'"));
        b.Get(page);
        Assert.Equal("chip A", b.Value("TxtEditChip"));
        // A made-up 12-digit code must be refused, and LoginCode must stay empty.
        b.Post(page, "TxtLoginCode", "123456789012", "ButLoginCode", "x");
        Assert.Equal("注册码输入错误或无效的注册码！", b.Alert());
        Assert.Equal("", Site.Sql("SELECT LoginCode FROM CoSystem WHERE CoNo = 'editco1'"));
    }

    [Fact]
    public void PropertyPageShowsTheStoredGroups()
    {
        var b = new Browser(site);
        b.Get(Property);
        Assert.Equal("03.15.27.39.", b.Value("TDsx3"));
        Assert.Equal("05.10.15.20.25.30.35.40.45.", b.Value("TDsx36"));
    }

    [Fact]
    public void SaveZodiacGroupsUpdatesNumbersTypesAndDerivedLists()
    {
        var b = new Browser(site);
        // Group 2 must reach its combo row, the property row of number 49 and the derived type
        // lists, and rows 13, 15 and 37 must begin with the new values; nothing here is undone.
        b.Post(Property, "TDsx1", "01.13.25.37.", "TDsx2", "02.14.26.38.49.", "ButData", "x");
        Assert.Equal("修改完成！", b.Alert());
        Assert.Equal("02.14.26.38.49.", Site.Sql("SELECT TmNo FROM tmCombo WHERE TmCaption = 'tmproperty' AND Tmid = 2"));
        Assert.Equal("x-niu|牛|2", Site.Sql("SELECT tmproperty, tmpropertyCaption, tmpropertyid FROM tmproperty WHERE Tmid = '49'"));
        Assert.Equal("02.14.26.38.49.", Site.Sql("SELECT TmTypeValue FROM TmTypeSys WHERE TmTypeCaption = 'sx122'"));
        Assert.Equal("02.14.26.38.49.", Site.Sql("SELECT DISTINCT TmTypeValue FROM TmType WHERE TmTypeCaption = 'yx2'"));
        Assert.StartsWith("02.", Site.Sql("SELECT TmNo FROM tmCombo WHERE Tmid = 13"));
        Assert.StartsWith("01.", Site.Sql("SELECT TmNo FROM tmCombo WHERE Tmid = 15"));
        Assert.StartsWith("02.", Site.Sql("SELECT TmNo FROM tmCombo WHERE Tmid = 37"));
    }

    [Fact]
    public void SaveElementsUpdatesEachNumber()
    {
        var b = new Browser(site);
        // Number 02 must take the WX value of group 32.
        b.Post(Property, "TDsx32", "01.02.", "TDsx33", "03.", "ButDataWX", "x");
        Assert.Equal("修改完成！", b.Alert());
        Assert.Equal("01.02.", Site.Sql("SELECT TmNo FROM tmCombo WHERE TmCaption = 'WX' AND Tmid = 32"));
        Assert.Equal("wx_j", Site.Sql("SELECT WX FROM tmproperty WHERE Tmid = '02'"));
    }

    [Fact]
    public void NumberOutsideTheRangeIsRefusedAndLeavesTheDatabaseFree()
    {
        var b = new Browser(site);
        // 50 is outside the accepted numbers, so the save is refused with an error alert.
        b.Post(Property, "TDsx34", "04.50.", "ButDataWX", "x");
        Assert.Contains("错误信息", b.Alert());
        // An UPDATE through sqlite3 prints nothing only when no lock is left open; a leftover
        // transaction would make it return error text.
        Assert.Equal("", Site.Sql("UPDATE tmCombo SET TmCombo = '' WHERE Tmid = 99"));
        b.Post(Property, "TDsx12", "12.24.36.48.", "ButData", "x");
        Assert.Equal("修改完成！", b.Alert());
        b.Post(Property, "TDsx34", "04.09.", "ButDataWX", "x");
        Assert.Equal("修改完成！", b.Alert());
        Assert.Equal("04.09.", Site.Sql("SELECT TmNo FROM tmCombo WHERE Tmid = 34"));
    }

    [Fact]
    public void LicenceCodeIsDigitsTheSameForTheSameInput()
    {
        var b = new Browser(site);
        // Only the listed checkbox is posted as checked, since Post does not collect checkboxes
        // from the page.
        string[] fields = { "TxtUserName", "co", "TxtLocal_Addr", "127.0.0.1", "TxtServer_Name", "host", "TxtUser_Number", "50",
            "TxtUser_StartDate", "2026-01-01", "TxtUser_EndDate", "2027-01-01", "ChkTmsysUser", "on", "ButLoginCord", "x" };
        b.Post("/SysManage/WebAccreditCord.aspx", fields);
        Assert.Contains("127.0.0.1", b.Html);
        string code = b.Value("TxtLoginCord");
        Assert.Matches("^\\d{30,}$", code);
        b.Post("/SysManage/WebAccreditCord.aspx", fields);
        Assert.Equal(code, b.Value("TxtLoginCord"));
        string[] d3Fields = (string[])fields.Clone();
        // Posts ChkD3sysUser in place of ChkTmsysUser, which must change the code.
        d3Fields[Array.IndexOf(fields, "ChkTmsysUser")] = "ChkD3sysUser";
        b.Post("/SysManage/WebAccreditCord.aspx", d3Fields);
        Assert.NotEqual(code, b.Value("TxtLoginCord"));
    }

    [Fact]
    public void DataInitNeedsTheSystemPasswordThenEmptiesTheTables()
    {
        var b = Admin();
        b.Register("initco1");
        OnCopy(() =>
        {
            // A wrong system password must leave the data alone; the right one empties each listed
            // table and sets NoMax back to 0, all undone by OnCopy.
            b.Post("/SysDataInit.aspx", "TxtSysPwd", "wrong", "ButDataInit", "x");
            Assert.NotEqual("0", Site.Sql("SELECT count(*) FROM CoSystem"));
            b.Post("/SysDataInit.aspx", "TxtSysPwd", "024123456", "ButDataInit", "x");
            foreach (string table in new[] { "CoSystem", "ManageAdmin", "SystemUsers", "TmClass", "TmType", "TmNoWin", "TmMoneyType", "TmPlSetupAuto", "CTmSysUserLogin" })
            {
                Assert.Equal("0", Site.Sql("SELECT count(*) FROM " + table));
            }
            Assert.Equal("0", Site.Sql("SELECT NoMax FROM T_CoSystem_Max"));
        });
    }
}
