<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Countlog.aspx.cs" Inherits="admin_Countlog" %>
<%@ Register Assembly="eWorld.UI" Namespace="eWorld.UI" TagPrefix="ew" %>
<html>
<head runat="server"><title>充值记录</title></head>
<body>
<form id="form1" runat="server">
从 <ew:CalendarPopup ID="txtDate1" runat="server" /> 到 <ew:CalendarPopup ID="txtDate2" runat="server" />
操作员: <asp:DropDownList ID="DropDownList1" runat="server" />
<asp:Button ID="Button3" runat="server" Text="查询" OnClick="Button3_Click" /><br />
<asp:GridView ID="GridView1" runat="server" AllowPaging="True" PageSize="20" OnRowCommand="GridView1_RowCommand" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="Del" runat="server" CommandName="DelCmd" CommandArgument='<%# Eval("id") %>' Text="删除" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
</form>
</body>
</html>
