<%@ Page Language="C#" AutoEventWireup="true" CodeFile="nasmanager.aspx.cs" Inherits="admin_nasmanager" %>
<html>
<head runat="server"><title>NAS接入许可</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" OnRowCommand="GridView1_RowCommand">
<Columns>
<asp:BoundField DataField="ipaddress" HeaderText="NAS地址" />
<asp:BoundField DataField="address" HeaderText="位置" />
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="Del" runat="server" CommandName="DelCmd" CommandArgument='<%# Eval("id") %>' Text="删除" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
</form>
</body>
</html>
