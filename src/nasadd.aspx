<%@ Page Language="C#" AutoEventWireup="true" CodeFile="nasadd.aspx.cs" Inherits="admin_nasadd" %>
<html>
<head runat="server"><title>添加NAS接入许可</title></head>
<body>
<form id="form1" runat="server">
NAS地址: <asp:TextBox ID="TextBox1" runat="server" /><br />
位置: <asp:TextBox ID="TextBox2" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
</form>
</body>
</html>
