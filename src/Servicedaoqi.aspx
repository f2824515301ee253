<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Servicedaoqi.aspx.cs" Inherits="admin_Servicedaoqi" %>
<%@ Register Assembly="eWorld.UI" Namespace="eWorld.UI" TagPrefix="ew" %>
<html>
<head runat="server"><title>到期服务</title></head>
<body>
<form id="form1" runat="server">
到期日期: <ew:CalendarPopup ID="txtDate1" runat="server" /><asp:Button ID="Button3" runat="server" Text="查询" OnClick="Button3_Click1" /><br />
<asp:GridView ID="GridView1" runat="server" AllowPaging="True" PageSize="10" OnRowCommand="GridView1_RowCommand" OnPageIndexChanging="GridView1_PageIndexChanging">
<PagerTemplate>
<asp:LinkButton ID="Prev" runat="server" CommandName="Page" CommandArgument="Prev" Text="上一页" />
<asp:LinkButton ID="Next" runat="server" CommandName="Page" CommandArgument="Next" Text="下一页" />
第 <asp:TextBox ID="txtGoPage" runat="server" Width="30" /> 页 <asp:Button ID="Turn" runat="server" Text="转到" OnClick="Turn_Click" />
</PagerTemplate>
</asp:GridView>
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
</form>
</body>
</html>
