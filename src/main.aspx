<%@ Page Language="C#" %>
<html>
<head runat="server"><title>用户菜单</title></head>
<body>
<a href="index.aspx">充值卡充值</a> |
<a href="fuwuedit.aspx">修改拨号密码</a> |
<a href="userreport.aspx">上网日志</a> |
<a href="Default.aspx">退出</a>
</body>
</html>
