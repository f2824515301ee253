<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Usermanger.aspx.cs" Inherits="admin_Usermanger" %>
<html>
<head runat="server"><title>用户管理</title></head>
<body>
<form id="form1" runat="server">
姓名: <asp:TextBox ID="TextBox1" runat="server" /><asp:Button ID="Button3" runat="server" Text="按姓名查找" OnClick="Button3_Click" />
帐户: <asp:TextBox ID="TextBox3" runat="server" /><asp:Button ID="Button5" runat="server" Text="按帐户查找" OnClick="Button5_Click" />
电话: <asp:TextBox ID="TextBox2" runat="server" /><asp:Button ID="Button4" runat="server" Text="按电话查找" OnClick="Button4_Click" /> (* 为全部)<br />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" OnRowCommand="GridView1_RowCommand" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:BoundField DataField="user_name" HeaderText="姓名" />
<asp:BoundField DataField="user_pppoed" HeaderText="帐户" />
<asp:BoundField DataField="user_telephone" HeaderText="电话" />
<asp:BoundField DataField="user_address" HeaderText="地址" />
<asp:BoundField DataField="user_count" HeaderText="余额" />
<asp:HyperLinkField Text="编辑" DataNavigateUrlFields="id" DataNavigateUrlFormatString="Useredit.aspx?id={0}" />
<asp:HyperLinkField Text="充值" DataNavigateUrlFields="id" DataNavigateUrlFormatString="Useridcount.aspx?id={0}" />
<asp:HyperLinkField Text="上网日志" DataNavigateUrlFields="user_pppoed" DataNavigateUrlFormatString="usernetwork.aspx?user_pppoed={0}" />
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="Del" runat="server" CommandName="DelCmd" CommandArgument='<%# Eval("user_pppoed") %>' Text="删除" /></ItemTemplate></asp:TemplateField>
</Columns>
<PagerTemplate>
<asp:LinkButton ID="Prev" runat="server" CommandName="Page" CommandArgument="Prev" Text="上一页" />
<asp:LinkButton ID="Next" runat="server" CommandName="Page" CommandArgument="Next" Text="下一页" />
第 <asp:TextBox ID="txtGoPage" runat="server" Width="30" /> 页 <asp:Button ID="Turn" runat="server" Text="转到" OnClick="Turn_Click" />
</PagerTemplate>
</asp:GridView>
<asp:Button ID="Button1" runat="server" Text="添加用户" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
</form>
</body>
</html>
