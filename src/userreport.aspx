<%@ Page Language="C#" AutoEventWireup="true" CodeFile="userreport.aspx.cs" Inherits="userreport" %>
<html>
<head runat="server"><title>上网日志</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="GridView1" runat="server" AllowPaging="True" PageSize="20" OnPageIndexChanging="GridView1_PageIndexChanging" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
</form>
</body>
</html>
