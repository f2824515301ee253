<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Useredit.aspx.cs" Inherits="admin_Useredit" %>
<html>
<head runat="server"><title>修改用户</title></head>
<body>
<form id="form1" runat="server">
姓名: <asp:TextBox ID="TextBox1" runat="server" /><br />
地址: <asp:TextBox ID="TextBox2" runat="server" /><br />
单位/证件: <asp:TextBox ID="TextBox3" runat="server" /><br />
电话: <asp:TextBox ID="TextBox4" runat="server" /><br />
年龄: <asp:TextBox ID="TextBox5" runat="server" /><br />
性别: <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:DropDownList><br />
拨号帐户: <asp:TextBox ID="TextBox6" runat="server" /><br />
<asp:TextBox ID="oldname" runat="server" Visible="False" />
帐户密码: <asp:TextBox ID="TextBox7" runat="server" /><br />
备注: <asp:TextBox ID="TextBox8" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
</form>
</body>
</html>
