<%@ Page Language="C#" AutoEventWireup="true" CodeFile="datecontrol.aspx.cs" Inherits="admin_datecontrol" %>
<html>
<head runat="server"><title>时间控制</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="GridView1" runat="server">
<Columns>
<asp:HyperLinkField Text="编辑" DataNavigateUrlFields="id" DataNavigateUrlFormatString="datecontrolupdate.aspx?id={0}" />
</Columns>
</asp:GridView>
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
</form>
</body>
</html>
