/*
 * At start-up, points DataDirectory at the site's App_Data folder and copies three appSettings
 * values into application state; a key that is absent stores null.
 */
using System;
using System.Configuration;
using System.Web;

/// <summary>
/// 应用程序：启动时从 web.config 读入连接字符串与系统设置。
/// </summary>
public class Global : HttpApplication
{
    protected void Application_Start(object sender, EventArgs e)
    {
        AppDomain.CurrentDomain.SetData("DataDirectory", Server.MapPath("~/App_Data"));
        Application["MySqlConn"] = ConfigurationManager.AppSettings["MySqlConn"];
        Application["MyShowPageRowNumber"] = ConfigurationManager.AppSettings["MyShowPageRowNumber"];
        Application["SystemDemoMode"] = ConfigurationManager.AppSettings["SystemDemoMode"];
    }
}
