<%@ Page Language="C#" AutoEventWireup="true" CodeFile="manager.aspx.cs" Inherits="admin_manager" %>
<html>
<head runat="server"><title>管理菜单</title></head>
<body>
<form id="form1" runat="server">
<a href="Usermanager.aspx">用户管理</a> |
<a href="Userappend.aspx">添加用户</a> |
<a href="Usercount.aspx">用户充值</a> |
<a href="serviceorder.aspx">服务订单</a> |
<a href="Serviceappend.aspx">添加服务订单</a> |
<a href="Servicedaoqi.aspx">到期服务</a> |
<a href="Userorder.aspx">用户订单</a> |
<a href="onlineuser.aspx">在线用户</a> |
<a href="Systemconfig.aspx">系统配置</a><br />
超级管理员:
<a href="Adminmanger.aspx">管理员</a> |
<a href="Adminappend.aspx">添加管理员</a> |
<a href="Product.aspx">产品</a> |
<a href="Product_append.aspx">发布产品</a> |
<a href="adslpool.aspx">带宽地址池</a> |
<a href="nasmanager.aspx">NAS接入许可</a> |
<a href="datecontrol.aspx">时间控制</a> |
<a href="Countlog.aspx">充值记录</a><br />
<a href="login.aspx">退出</a>
</form>
</body>
</html>
