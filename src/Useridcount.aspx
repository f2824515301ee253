<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Useridcount.aspx.cs" Inherits="admin_Useridcount" %>
<html>
<head runat="server"><title>用户充值</title></head>
<body>
<form id="form1" runat="server">
充值金额: <asp:TextBox ID="TextBox8" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="充值" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
</form>
</body>
</html>
