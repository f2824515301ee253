<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="_Default" %>
<html>
<head runat="server"><title>用户登录</title></head>
<body>
<form id="form1" runat="server">
帐户: <asp:TextBox ID="TextBox1" runat="server" /><br />
密码: <asp:TextBox ID="TextBox2" runat="server" TextMode="Password" /><br />
<asp:Button ID="Button1" runat="server" Text="登录" OnClick="Button1_Click" />
</form>
</body>
</html>
