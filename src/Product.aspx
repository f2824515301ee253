<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Product.aspx.cs" Inherits="admin_Product" %>
<html>
<head runat="server"><title>产品</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" OnRowCommand="GridView1_RowCommand">
<Columns>
<asp:BoundField DataField="product_name" HeaderText="产品" />
<asp:BoundField DataField="product_rate" HeaderText="带宽" />
<asp:BoundField DataField="product_time" HeaderText="天数" />
<asp:BoundField DataField="product_count" HeaderText="价格" />
<asp:HyperLinkField Text="编辑" DataNavigateUrlFields="id" DataNavigateUrlFormatString="Productedit.aspx?id={0}" />
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="Del" runat="server" CommandName="DelCmd" CommandArgument='<%# Eval("id") %>' Text="删除" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:Button ID="Button1" runat="server" Text="发布产品" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
</form>
</body>
</html>
