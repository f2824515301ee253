<%@ Page Language="C#" AutoEventWireup="true" CodeFile="login.aspx.cs" Inherits="admin_login" %>
<html>
<head runat="server"><title>管理员登录</title></head>
<body>
<form id="form1" runat="server">
用户名: <asp:TextBox ID="UserNameStr" runat="server" /><br />
密码: <asp:TextBox ID="PassWordStr" runat="server" TextMode="Password" /><br />
验证码: <asp:TextBox ID="TextBox1" runat="server" /> <img src="CheckCode.aspx" alt="验证码" /><br />
<asp:Button ID="LoginCmd" runat="server" Text="登录" OnClick="LoginCmd_Click" />
<asp:Button ID="Button1" runat="server" Text="退出" OnClick="Button1_Click" />
</form>
</body>
</html>
