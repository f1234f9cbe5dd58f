<%@ Application Inherits="ASP.global_asax" ClassName="Enterprise_Application" Language="C#" %>
