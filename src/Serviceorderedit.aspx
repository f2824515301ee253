<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Serviceorderedit.aspx.cs" Inherits="admin_Serviceorderedit" %>
<html>
<head runat="server"><title>修改服务订单</title></head>
<body>
<form id="form1" runat="server">
帐户: <asp:TextBox ID="TextBox1" runat="server" ReadOnly="True" /><br />
开始时间: <asp:TextBox ID="TextBox2" runat="server" /><br />
结束时间: <asp:TextBox ID="TextBox5" runat="server" /><br />
带宽: <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
<asp:TextBox ID="ipaddress" runat="server" Visible="False" /><br />
绑定MAC: <asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem Value="0">不绑定</asp:ListItem><asp:ListItem Value="1">绑定</asp:ListItem></asp:DropDownList>
<asp:TextBox ID="TextBox6" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
</form>
</body>
</html>
