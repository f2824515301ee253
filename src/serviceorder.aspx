<%@ Page Language="C#" AutoEventWireup="true" CodeFile="serviceorder.aspx.cs" Inherits="admin_serviceorder" %>
<html>
<head runat="server"><title>服务订单</title></head>
<body>
<form id="form1" runat="server">
帐户: <asp:TextBox ID="TextBox1" runat="server" /><asp:Button ID="Button3" runat="server" Text="查找订单" OnClick="Button2_Click1" />
<asp:Button ID="delbutton" runat="server" Text="删除过期订单" OnClick="delbutton_Click" /><br />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" OnRowCommand="GridView1_RowCommand" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:BoundField DataField="id" HeaderText="ID" />
<asp:BoundField DataField="user_name" HeaderText="帐户" />
<asp:BoundField DataField="user_begindate" HeaderText="开始" />
<asp:BoundField DataField="user_enddate" HeaderText="结束" />
<asp:BoundField DataField="Rate" HeaderText="带宽" />
<asp:BoundField DataField="user_Stat" HeaderText="状态" />
<asp:HyperLinkField Text="编辑" DataNavigateUrlFields="id" DataNavigateUrlFormatString="Serviceorderedit.aspx?id={0}" />
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="Del" runat="server" CommandName="DelCmd" CommandArgument='<%# Eval("id") %>' Text="删除" /></ItemTemplate></asp:TemplateField>
</Columns>
<PagerTemplate>
<asp:LinkButton ID="Prev" runat="server" CommandName="Page" CommandArgument="Prev" Text="上一页" />
<asp:LinkButton ID="Next" runat="server" CommandName="Page" CommandArgument="Next" Text="下一页" />
第 <asp:TextBox ID="txtGoPage" runat="server" Width="30" /> 页 <asp:Button ID="Turn" runat="server" Text="转到" OnClick="Turn_Click" />
</PagerTemplate>
</asp:GridView>
<asp:Button ID="Button2" runat="server" Text="添加服务订单" OnClick="Button2_Click" />
<asp:Button ID="Button1" runat="server" Text="返回" OnClick="Button1_Click" />
</form>
</body>
</html>
