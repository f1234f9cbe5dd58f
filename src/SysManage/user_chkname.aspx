<%@ Page Language="C#" Inherits="SysManage_user_chkname" %>
