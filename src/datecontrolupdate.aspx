<%@ Page Language="C#" AutoEventWireup="true" CodeFile="datecontrolupdate.aspx.cs" Inherits="admin_datecontrolupdate" %>
<html>
<head runat="server"><title>时间控制</title></head>
<body>
<form id="form1" runat="server">
星期1: <asp:TextBox ID="TextBox1" runat="server" /><br />
星期2: <asp:TextBox ID="TextBox2" runat="server" /><br />
星期3: <asp:TextBox ID="TextBox3" runat="server" /><br />
星期4: <asp:TextBox ID="TextBox4" runat="server" /><br />
星期5: <asp:TextBox ID="TextBox5" runat="server" /><br />
星期6: <asp:TextBox ID="TextBox6" runat="server" /><br />
星期7: <asp:TextBox ID="TextBox7" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
</form>
</body>
</html>
