<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Adminedit.aspx.cs" Inherits="admin_Adminedit" %>
<html>
<head runat="server"><title>修改管理员密码</title></head>
<body>
<form id="form1" runat="server">
管理员名: <asp:TextBox ID="TextBox1" runat="server" ReadOnly="True" /><br />
密码: <asp:TextBox ID="TextBox2" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
</form>
</body>
</html>
