<%@ Page Language="C#" AutoEventWireup="true" CodeFile="onlineuser.aspx.cs" Inherits="admin_onlineuser" %>
<html>
<head runat="server"><title>在线用户</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="20" OnRowCommand="GridView1_RowCommand" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:BoundField DataField="user_name" HeaderText="帐户" />
<asp:BoundField DataField="Rate" HeaderText="带宽" />
<asp:BoundField DataField="user_enddate" HeaderText="结束" />
<asp:TemplateField><ItemTemplate>
<asp:LinkButton ID="Off" runat="server" CommandName="delonline" CommandArgument='<%# Eval("user_name") %>' Text="强制离线" />
<asp:LinkButton ID="Notice" runat="server" CommandName="guanggao" CommandArgument='<%# Eval("user_name") %>' Text="发送公告" />
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:Button ID="Button2" runat="server" Text="全部离线" OnClick="Button2_Click" />
<asp:Button ID="Button3" runat="server" Text="刷新" OnClick="Button3_Click" />
<asp:Button ID="Button1" runat="server" Text="返回" OnClick="Button1_Click" />
</form>
</body>
</html>
