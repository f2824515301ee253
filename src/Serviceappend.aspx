<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Serviceappend.aspx.cs" Inherits="admin_Serviceappend" %>
<html>
<head runat="server"><title>添加服务订单</title></head>
<body>
<form id="form1" runat="server">
帐户: <asp:TextBox ID="TextBox1" runat="server" /><br />
带宽: <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" /><br />
产品: <asp:DropDownList ID="DropDownList3" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DropDownList3_SelectedIndexChanged" /><br />
天数: <asp:TextBox ID="TextBox2" runat="server" /><br />
价格: <asp:TextBox ID="TextBox4" runat="server" /><br />
开始时间: <asp:TextBox ID="TextBox5" runat="server" /><br />
绑定MAC: <asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem Value="0">不绑定</asp:ListItem><asp:ListItem Value="1">绑定</asp:ListItem></asp:DropDownList><br />
<asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
</form>
</body>
</html>
