<%@ Page Language="C#" AutoEventWireup="true" CodeFile="adslpooledit.aspx.cs" Inherits="admin_adslpooledit" %>
<html>
<head runat="server"><title>带宽地址池</title></head>
<body>
<form id="form1" runat="server">
带宽: <asp:TextBox ID="TextBox1" runat="server" /><br />
地址池: <asp:TextBox ID="TextBox2" runat="server" /><br />
下行: <asp:TextBox ID="TextBox3" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
</form>
</body>
</html>
