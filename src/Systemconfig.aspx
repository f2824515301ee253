<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Systemconfig.aspx.cs" Inherits="admin_Systemconfig" %>
<html>
<head runat="server"><title>系统配置</title></head>
<body>
<form id="form1" runat="server">
系统配置 <a href="manager.aspx">返回</a>
</form>
</body>
</html>
