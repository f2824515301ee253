<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Adminappend.aspx.cs" Inherits="admin_Adminappend" %>
<html>
<head runat="server"><title>添加管理员</title></head>
<body>
<form id="form1" runat="server">
管理员名: <asp:TextBox ID="TextBox1" runat="server" /><br />
密码: <asp:TextBox ID="TextBox2" runat="server" /><br />
级别: <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem>普通管理员</asp:ListItem><asp:ListItem>超级管理员</asp:ListItem></asp:DropDownList><br />
<asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
</form>
</body>
</html>
