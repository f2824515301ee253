using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

public static class Orders
{
    // a new bandwidth pool and a product of that rate, published through the admin pages
    public static string[] Product(Browser b, int days, int price)
    {
        string rate = Db.Unique("r"), product = Db.Unique("p");
        b.Get("adslpoolappend.aspx");
        b.Post("Button1", "TextBox1", rate, "TextBox2", "pool", "TextBox3", "1M");
        b.Get("Product_append.aspx");
        b.Post("Button1", "TextBox1", product, "TextBox2", days.ToString(), "DropDownList1", rate, "TextBox4", price.ToString(), "TextBox5", "", "FreeTextBox1", "");
        Assert.True(b.Alerted("发布产品成功"));
        return new[] { rate, product };
    }

    // a service order through Serviceappend: rate, then product, then the account
    public static void Add(Browser b, string account, string[] product)
    {
        b.Get("Serviceappend.aspx");
        b.PostBack("DropDownList1", "", "DropDownList1", product[0]);
        Assert.Contains(">" + product[1] + "<", b.Html);
        b.Post("Button1", "TextBox1", account);
    }
}

// service orders, online users and reports
public class ServiceTests
{
    static List<Dictionary<string, object>> OrdersOf(string account)
    {
        return Db.Rows("select * from user_pppoe where user_name=@p0 order by id", account);
    }

    [Fact]
    public void An_order_deducts_its_price_and_starts_where_the_last_one_ends()
    {
        var b = Browser.Operator();
        string account = b.AddSubscriber(Db.Unique("u"), "100");
        string[] product = Orders.Product(b, 10, 30);
        for (int i = 0; i < 3; i++)
        {
            Orders.Add(b, account, product);
            Assert.True(b.Alerted("更新用户服务订单成功"));
        }
        Assert.Equal(10m, Db.Value("select user_count from user_inform where user_pppoed=@p0", account));
        var orders = OrdersOf(account);
        Assert.Equal(3, orders.Count);
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(((DateTime)orders[i]["user_begindate"]).AddDays(10), orders[i]["user_enddate"]);
            Assert.Equal(product[0], orders[i]["Rate"]);
            Assert.Equal("离线", orders[i]["user_Stat"]);
            Assert.Equal("pw" + account, orders[i]["user_password"]);
            if (i > 0) Assert.Equal(orders[i - 1]["user_enddate"], orders[i]["user_begindate"]);
        }
        Assert.True(((DateTime)orders[0]["user_begindate"] - DateTime.Now).Duration() < TimeSpan.FromMinutes(5));

        Orders.Add(b, account, product);
        Assert.True(b.Alerted("对不起，该帐户现存金额不足"));
        b.Post("Button1", "TextBox1", account, "TextBox2", "1.5", "TextBox4", "0");
        Assert.True(b.Alerted("对不起，请输入正确的天数"));
        Orders.Add(b, account + "x", product);
        Assert.True(b.Alerted("对不起，不存在该帐户"));
        Assert.Equal(3, OrdersOf(account).Count);
    }

    [Fact]
    public void An_order_is_edited_dates_rate_MAC_and_fixed_address()
    {
        var b = Browser.Operator();
        string account = b.AddSubscriber(Db.Unique("u"), "100");
        Orders.Add(b, account, Orders.Product(b, 10, 30));
        object id = OrdersOf(account)[0]["id"];
        b.Get("adslpoolappend.aspx");
        b.Post("Button1", "TextBox1", "固定地址", "TextBox2", "static", "TextBox3", "");

        b.Get("Serviceorderedit.aspx?id=" + id);
        Assert.DoesNotContain("name=\"ipaddress\"", b.Html);
        b.PostBack("DropDownList1", "", "DropDownList1", "固定地址");
        Assert.Contains("name=\"ipaddress\"", b.Html);
        b.Post("Button1", "TextBox2", "2027/1/1 8:00:00", "TextBox5", "2027/2/1 8:00:00", "DropDownList2", "1", "TextBox6", "00-11-22-33-44-55", "ipaddress", "10.1.1.9");
        Assert.True(b.Alerted("更新用户服务订单成功"));
        var order = OrdersOf(account)[0];
        Assert.Equal(new DateTime(2027, 1, 1, 8, 0, 0), order["user_begindate"]);
        Assert.Equal(new DateTime(2027, 2, 1, 8, 0, 0), order["user_enddate"]);
        Assert.Equal("固定地址", order["Rate"]);
        Assert.Equal("1", order["Mac"]);
        Assert.Equal("00-11-22-33-44-55", order["UserMac"]);
        Assert.Equal("10.1.1.9", order["userother"]);

        b.Get("Serviceorderedit.aspx?id=" + id);
        Assert.Contains("value=\"10.1.1.9\"", b.Html);
        b.Post("Button1", "TextBox5", "2027/2/31");
        Assert.True(b.Alerted("请输入正确的时间格式"));
        b.Post("Button1", "TextBox5", "2027/2/1 8:00:00", "DropDownList2", "0");
        Assert.Equal("", OrdersOf(account)[0]["UserMac"]);
    }

    [Fact]
    public void Orders_are_listed_page_by_page_found_by_account_and_deleted_and_the_BAS_told()
    {
        var b = Browser.Operator();
        string account = b.AddSubscriber(Db.Unique("u"), "100");
        string[] product = Orders.Product(b, 10, 10);
        Orders.Add(b, account, product);
        Orders.Add(b, account, product);
        var orders = OrdersOf(account);

        b.Get("serviceorder.aspx");
        long count = Convert.ToInt64(Db.Value("select count(*) from user_pppoe"));
        if (count > 10) b.Post("Turn", "txtGoPage", ((count + 9) / 10).ToString());
        b.Click(orders[1]["id"].ToString(), "删除");
        Assert.True(b.Alerted("删除用户服务订单成功"));
        Assert.True(Bas.Received("·40978‖" + orders[1]["id"] + "‖·"));

        b.Get("serviceorder.aspx");
        b.Post("Button3", "TextBox1", account.ToUpper());
        Assert.Equal("Serviceuserorder.aspx", b.Page);
        Assert.Contains(">" + orders[0]["id"] + "<", b.Html);
        Assert.DoesNotContain(">" + orders[1]["id"] + "<", b.Html);
        b.Click(orders[0]["id"].ToString(), "删除");
        Assert.True(Bas.Received("·40978‖" + orders[0]["id"] + "‖·"));
        Assert.Empty(OrdersOf(account));
    }

    [Fact]
    public void Purging_deletes_expired_orders_but_not_online_ones()
    {
        var b = Browser.Operator();
        string account = b.AddSubscriber(Db.Unique("u"), "100");
        string[] product = Orders.Product(b, 10, 10);
        for (int i = 0; i < 3; i++) Orders.Add(b, account, product);
        var orders = OrdersOf(account);
        foreach (var order in orders.GetRange(0, 2))
        {
            b.Get("Serviceorderedit.aspx?id=" + order["id"]);
            b.Post("Button1", "TextBox2", "2020/1/1 0:00:00", "TextBox5", "2020/1/11 0:00:00");
        }
        Db.Value("update user_pppoe set user_Stat='在线' where id=@p0", orders[1]["id"]);
        b.Get("serviceorder.aspx");
        b.Post("delbutton");
        Assert.True(b.Alerted("删除过期服务订单成功"));
        Assert.Equal(new[] { orders[1]["id"], orders[2]["id"] }, OrdersOf(account).ConvertAll(o => o["id"]));
    }

    [Fact]
    public void The_expiring_report_lists_orders_ending_up_to_the_chosen_date()
    {
        var b = Browser.Operator();
        string account = b.AddSubscriber(Db.Unique("u"), "100");
        int days = 100 + (int)(DateTime.Now.Ticks / 10000 % 800);
        Orders.Add(b, account, Orders.Product(b, days, 10));
        var end = (DateTime)OrdersOf(account)[0]["user_enddate"];
        b.Get("Servicedaoqi.aspx");
        b.Post("Button3", "txtDate1", end.AddDays(1).ToString("yyyy-MM-dd"));
        Assert.True(Listed(b, account));
        b.Post("Button3", "txtDate1", end.AddDays(-1).ToString("yyyy-MM-dd"));
        Assert.False(Listed(b, account));
    }

    // looks for the account on each page of the report, going to the next through the pager
    static bool Listed(Browser b, string account)
    {
        for (int page = 2; ; page++)
        {
            string seen = b.Html;
            if (seen.Contains(">" + account + "<")) return true;
            if (!seen.Contains("txtGoPage")) return false;
            b.Post("Turn", "txtGoPage", page.ToString());
            if (Regex.Replace(b.Html, "value=\"[^\"]*\"", "") == Regex.Replace(seen, "value=\"[^\"]*\"", "")) return false;
        }
    }

    [Fact]
    public void A_subscribers_order_is_deleted()
    {
        var b = Browser.Operator();
        string account = Db.Unique("u");
        Db.Value("insert into user_order (user_name, begin_date, day, count, Rate) values (@p0, now(), 30, 50, '1M')", account);
        b.Get("Userorder.aspx");
        long count = Convert.ToInt64(Db.Value("select count(*) from user_order"));
        if (count > 10) b.PostBack("GridView1", "Page$" + (count + 9) / 10);
        b.Click(account, "删除");
        Assert.True(b.Alerted("删除用户订单成功"));
        Assert.Null(Db.Value("select id from user_order where user_name=@p0", account));
    }

    [Fact]
    public void An_online_user_is_forced_offline_sent_an_announcement_and_all_are_forced_offline()
    {
        var b = Browser.Operator();
        string account = b.AddSubscriber(Db.Unique("z"), "100");
        Orders.Add(b, account, Orders.Product(b, 10, 10));
        Db.Value("update user_pppoe set user_Stat='在线' where user_name=@p0", account);
        b.Get("onlineuser.aspx");
        b.Click(account, "强制离线");
        Assert.True(b.Alerted("远程离线命令发出"));
        Assert.True(Bas.Received("·40967‖" + account + "‖·"));
        b.Get("onlineuser.aspx");
        b.Click(account, "发送公告");
        Assert.True(Bas.Received("·40980‖" + account + "‖·"));
        int before = Bas.Count("·40968‖all-dorvoza-cxz‖·");
        b.Post("Button2");
        Assert.True(Bas.Received("·40968‖all-dorvoza-cxz‖·"));
        Assert.True(Bas.Count("·40968‖all-dorvoza-cxz‖·") > before);
        Db.Value("update user_pppoe set user_Stat='离线' where user_name=@p0", account);
    }

    [Fact]
    public void The_top_up_log_shows_an_operators_top_ups_inside_the_dates_and_one_is_deleted()
    {
        var admin = Browser.Operator();
        string op = Db.Unique("op");
        admin.Get("Adminappend.aspx");
        admin.Post("Button1", "TextBox1", op, "TextBox2", "pw");
        string account = admin.AddSubscriber(Db.Unique("u"));
        var b = Browser.Operator(op, "pw");
        b.Get("Usercount.aspx");
        b.Post("Button1", "TextBox6", account, "TextBox8", "3");

        string today = DateTime.Today.ToString("yyyy-MM-dd");
        admin.Get("Countlog.aspx");
        admin.Post("Button3", "txtDate1", DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"), "txtDate2", today, "DropDownList1", op);
        Assert.DoesNotContain(">" + account + "<", admin.Html);
        admin.Post("Button3", "txtDate1", today, "txtDate2", DateTime.Today.AddDays(1).ToString("yyyy-MM-dd"), "DropDownList1", "admin");
        Assert.DoesNotContain(">" + account + "<", admin.Html);
        admin.Post("Button3", "DropDownList1", op);
        Assert.Contains(">" + account + "<", admin.Html);
        admin.Click(account, "删除");
        Assert.True(admin.Alerted("充值记录删除成功"));
        Assert.Null(Db.Value("select id from user_countlog where username=@p0", account));
    }
}
