<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeFile="Productedit.aspx.cs" Inherits="admin_Productedit" %>
<%@ Register Assembly="FreeTextBox" Namespace="FreeTextBoxControls" TagPrefix="FTB" %>
<html>
<head runat="server"><title>产品</title></head>
<body>
<form id="form1" runat="server">
产品名称: <asp:TextBox ID="TextBox1" runat="server" /><br />
服务天数: <asp:TextBox ID="TextBox2" runat="server" /><br />
带宽: <asp:DropDownList ID="DropDownList1" runat="server" /><br />
价格: <asp:TextBox ID="TextBox4" runat="server" /><br />
图片: <asp:TextBox ID="TextBox5" runat="server" /><br />
<FTB:FreeTextBox ID="FreeTextBox1" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
</form>
</body>
</html>
