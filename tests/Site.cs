/*
 * Starts the web site as a child process over a new database file and kills it on dispose, reads
 * and writes that file directly through the sqlite3 tool, and drives the pages over HTTP with a
 * cookie-keeping client that replays each page's text and hidden inputs when it posts back, so
 * server controls fire as they would for a browser.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the site through start.sh on free loopback ports with a fresh database.</summary>
public class Site : IDisposable
{
    /// <summary>
    /// Four directories above the test binaries' folder; that folder must hold start.sh and src.
    /// </summary>
    public static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
    public static readonly string Db = Path.Combine(Root, "src/App_Data/Enterprise.db");
    public readonly string BaseUrl;
    private readonly Process server;

    public Site()
    {
        // File.Delete does nothing for a missing file; the SQLite journal goes too so that no
        // leftover one meets the new database.
        File.Delete(Db);
        File.Delete(Db + "-journal");
        int port = FreePort(), fcgiPort = FreePort();
        BaseUrl = "http://127.0.0.1:" + port;
        var info = new ProcessStartInfo("bash", Path.Combine(Root, "start.sh")) { RedirectStandardOutput = true, RedirectStandardError = true };
        info.Environment["PORT"] = port.ToString();
        info.Environment["FCGI_PORT"] = fcgiPort.ToString();
        info.Environment["SKIP_BUILD"] = "1";
        server = Process.Start(info);
        // The empty handlers and the asynchronous reads keep draining the redirected output so
        // that a full pipe cannot stall the server.
        server.OutputDataReceived += (s, e) => { };
        server.ErrorDataReceived += (s, e) => { };
        server.BeginOutputReadLine();
        server.BeginErrorReadLine();
        using var http = new HttpClient();
        // Polls the login page once a second for up to 120 tries; a refused connection surfaces as
        // AggregateException from .Result and is retried, as is any status other than 200.
        for (int i = 0; i < 120; i++)
        {
            try
            {
                if (http.GetAsync(BaseUrl + "/SysManage/sLogin.aspx").Result.StatusCode == HttpStatusCode.OK) return;
            }
            catch (AggregateException) { }
            Thread.Sleep(1000);
        }
        throw new Exception("the site did not start");
    }

    private static int FreePort()
    {
        // Port 0 lets the system pick a free port, which is read back and released for start.sh to
        // bind.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public static string Sql(string query)
    {
        var info = new ProcessStartInfo("sqlite3", new[] { Db, query }) { RedirectStandardOutput = true, RedirectStandardError = true };
        using var p = Process.Start(info);
        // Standard error is appended, so a failed statement returns its error text; sqlite3 prints
        // one row per line with columns joined by '|', e.g. "chip A|sub B".
        string output = (p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd()).Trim();
        p.WaitForExit();
        return output;
    }

    public void Dispose()
    {
        // Kills the whole process tree, so the server that start.sh launched stops too.
        server.Kill(true);
    }
}

/// <summary>A browser: keeps cookies, posts forms back with their view state.</summary>
public class Browser
{
    private readonly HttpClient http;
    private readonly string baseUrl;
    public string Url;
    public string Html;

    public Browser(Site site)
    {
        baseUrl = site.BaseUrl;
        // The cookie container keeps the session cookie, so a login holds for later requests
        // through this Browser.
        http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
    }

    private string Read(HttpResponseMessage response)
    {
        // HttpClient follows redirects, so Url is the path and query of the last page reached.
        Url = response.RequestMessage.RequestUri.PathAndQuery;
        Html = response.Content.ReadAsStringAsync().Result;
        return Html;
    }

    public string Get(string path)
    {
        return Read(http.GetAsync(baseUrl + path).Result);
    }

    /// <summary>GETs the page, then posts its form back with these fields.</summary>
    public string Post(string path, params string[] fields)
    {
        var form = new Dictionary<string, string>();
        // Only text and hidden inputs are collected, which takes in the view state; passwords,
        // textareas, checkboxes and buttons are sent only when named in fields.
        foreach (Match m in Regex.Matches(Get(path), "<input [^>]*type=\"(?:text|hidden)\"[^>]*>"))
        {
            string name = Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value;
            form[name] = WebUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value);
        }
        // fields are name/value pairs that override collected values; a button has to be named
        // with some value for its click to be raised.
        for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
        return Read(http.PostAsync(baseUrl + path, new FormUrlEncodedContent(form)).Result);
    }

    /// <summary>Clicks a LinkButton.</summary>
    public string Click(string path, string target)
    {
        // ASP.NET reads __EVENTTARGET to learn which LinkButton raised the postback.
        return Post(path, "__EVENTTARGET", target, "__EVENTARGUMENT", "");
    }

    public string Login(string user, string password)
    {
        return Post("/SysManage/sLogin.aspx", "TxtUsername", user, "TxtPassword", password, "CmdLongin", "登录");
    }

    public string Register(string id, string password = "123456", string confirm = null)
    {
        return Post("/WebTm/WebTmadmin/Webuser_reg1.aspx", "AdminId", id, "AdminName", id + "公司", "password", password,
            "chkpwd", confirm ?? password, "email", id + "@example.com", "moveTel", "555", "TxtTmUrlWinNoInfo", "tm",
            "TxtD3UrlWinNoInfo", "d3", "TxtP3UrlWinNoInfo", "p3", "ButUserReg", "注册");
    }

    public string Alert()
    {
        Match m = Regex.Match(Html, "alert\\('(.*?)'\\)");
        return m.Success ? m.Groups[1].Value : "";
    }

    public string Value(string name)
    {
        // The value attribute must come before name; for a textarea its body is taken instead, and
        // no match gives "".
        Match m = Regex.Match(Html, "<(?:input|textarea)[^>]*?(?:value=\"([^\"]*)\"[^>]*)?name=\"" + name + "\"[^>]*>(?:([^<]*)</textarea>)?");
        return WebUtility.HtmlDecode(m.Groups[1].Value + m.Groups[2].Value).Trim();
    }
}
