<%@ Page Language="C#" AutoEventWireup="true" CodeFile="adslpool.aspx.cs" Inherits="admin_adslpool" %>
<html>
<head runat="server"><title>带宽地址池</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" OnRowCommand="GridView1_RowCommand">
<Columns>
<asp:BoundField DataField="daikuan" HeaderText="带宽" />
<asp:BoundField DataField="pool" HeaderText="地址池" />
<asp:BoundField DataField="ratedown" HeaderText="下行" />
<asp:HyperLinkField Text="编辑" DataNavigateUrlFields="id" DataNavigateUrlFormatString="adslpooledit.aspx?id={0}" />
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="Del" runat="server" CommandName="DelCmd" CommandArgument='<%# Eval("id") %>' Text="删除" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
</form>
</body>
</html>
