<%@ Page Language="C#" AutoEventWireup="true" CodeFile="fuwuedit.aspx.cs" Inherits="fuwuedit" %>
<html>
<head runat="server"><title>修改拨号密码</title></head>
<body>
<form id="form1" runat="server">
帐户: <asp:Label ID="Label1" runat="server" /><br />
新密码: <asp:TextBox ID="TextBox1" runat="server" TextMode="Password" /><br />
再输入一次: <asp:TextBox ID="TextBox2" runat="server" TextMode="Password" /><br />
<asp:Button ID="Button2" runat="server" Text="修改" OnClick="Button2_Click" />
<asp:Button ID="Button3" runat="server" Text="关闭" OnClick="Button3_Click" />
</form>
</body>
</html>
