<%@ Page Language="C#" AutoEventWireup="true" CodeFile="index.aspx.cs" Inherits="countcard" %>
<html>
<head runat="server"><title>充值卡充值</title></head>
<body>
<form id="form1" runat="server">
卡号: <asp:TextBox ID="TextBox1" runat="server" /><br />
卡密码: <asp:TextBox ID="TextBox2" runat="server" TextMode="Password" /><br />
验证码: <asp:TextBox ID="TextBox3" runat="server" /> <img src="CheckCode.aspx" alt="验证码" /><br />
<asp:Button ID="Button1" runat="server" Text="充值" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
</form>
</body>
</html>
