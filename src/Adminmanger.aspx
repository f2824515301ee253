<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Adminmanger.aspx.cs" Inherits="admin_Adminmanger" %>
<html>
<head runat="server"><title>管理员</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" OnRowCommand="GridView1_RowCommand">
<Columns>
<asp:BoundField DataField="id" HeaderText="ID" />
<asp:BoundField DataField="user_name" HeaderText="管理员" />
<asp:BoundField DataField="user_level" HeaderText="级别" />
<asp:HyperLinkField Text="修改密码" DataNavigateUrlFields="id" DataNavigateUrlFormatString="Adminedit.aspx?id={0}" />
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="Del" runat="server" CommandName="DelCmd" CommandArgument='<%# Eval("id") %>' Text="删除" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
</form>
</body>
</html>
