<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Usercount.aspx.cs" Inherits="admin_Usercount" %>
<html>
<head runat="server"><title>用户充值</title></head>
<body>
<form id="form1" runat="server">
帐户: <asp:TextBox ID="TextBox6" runat="server" /><asp:Button ID="Button3" runat="server" Text="查看" OnClick="Button3_Click" /><br />
充值金额: <asp:TextBox ID="TextBox8" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="充值" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
<asp:GridView ID="GridView1" runat="server" />
</form>
</body>
</html>
