<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Serviceuserorder.aspx.cs" Inherits="admin_Serviceuserorder" %>
<html>
<head runat="server"><title>帐户服务订单</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="GridView1" runat="server" OnRowCommand="GridView1_RowCommand">
<Columns>
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="Del" runat="server" CommandName="DelCmd" CommandArgument='<%# Eval("id") %>' Text="删除" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:Button ID="Button1" runat="server" Text="返回" OnClick="Button1_Click" />
</form>
</body>
</html>
