using System;
using Xunit;

// administrators and subscribers
public class OperatorTests
{
    [Fact]
    public void Admin_adds_an_operator_changes_its_password_and_deletes_it_but_not_admin()
    {
        var b = Browser.Operator();
        string name = Db.Unique("op");
        b.Get("Adminappend.aspx");
        b.Post("Button1", "TextBox1", name, "TextBox2", "pw1");
        Assert.True(b.Alerted("管理员添加成功"));
        int id = Convert.ToInt32(Db.Value("select id from admin where user_name=@p0", name));

        b.Get("Adminedit.aspx?id=" + id);
        b.Post("Button1", "TextBox2", "pw2");
        Assert.True(b.Alerted("超管用户修改成功"));
        Assert.Equal("pw2", Db.Value("select user_password from admin where id=@p0", id));
        Browser.Operator(name, "pw2");

        b.Get("Adminmanger.aspx");
        b.Click("admin", "删除");
        Assert.True(b.Alerted("超管用户admin是不能删除的"));
        Assert.NotNull(Db.Value("select id from admin where user_name='admin'"));
        b.Get("Adminmanger.aspx");
        b.Click(name, "删除");
        Assert.True(b.Alerted("超管用户删除成功"));
        Assert.Null(Db.Value("select id from admin where id=@p0", id));
    }

    [Fact]
    public void An_ordinary_operator_opening_an_admin_only_page_lands_on_the_menu()
    {
        var admin = Browser.Operator();
        string name = Db.Unique("op");
        admin.Get("Adminappend.aspx");
        admin.Post("Button1", "TextBox1", name, "TextBox2", "pw");
        var b = Browser.Operator(name, "pw");
        foreach (string page in new[] { "Adminmanger.aspx", "Adminappend.aspx", "Adminedit.aspx?id=1", "Product.aspx", "Product_append.aspx",
            "Productedit.aspx?id=1", "adslpool.aspx", "adslpoolappend.aspx", "nasmanager.aspx", "nasadd.aspx", "datecontrol.aspx",
            "datecontrolupdate.aspx?id=1", "Countlog.aspx" })
        {
            b.Get(page);
            Assert.Equal("manager.aspx", b.Page);
        }
        b.Get("Usermanager.aspx");
        Assert.Equal("Usermanager.aspx", b.Page);
    }

    [Fact]
    public void A_form_posted_back_without_a_session_or_by_an_ordinary_operator_to_an_admin_page_changes_nothing()
    {
        var admin = Browser.Operator();
        string name = Db.Unique("op"), account = admin.AddSubscriber(Db.Unique("z"), "100");
        string[] product = Orders.Product(admin, 10, 10);
        Orders.Add(admin, account, product);
        Db.Value("update user_pppoe set user_Stat='在线' where user_name=@p0", account);
        Db.Value("insert into user_order (user_name) values (@p0)", account);
        object pool = Db.Value("select id from Rate where daikuan=@p0", product[0]);
        admin.Get("Adminappend.aspx");
        admin.Post("Button1", "TextBox1", name, "TextBox2", "pw");

        // the page as admin has it open, posted back by another browser
        void Repost(Browser by, string page, Action<Browser> post, string lands)
        {
            admin.Get(page);
            by.Html = admin.Html;
            by.Url = admin.Url;
            post(by);
            Assert.Equal(lands, by.Page);
        }
        var stranger = new Browser();
        foreach (var (by, lands) in new[] { (stranger, "login.aspx"), (Browser.Operator(name, "pw"), "manager.aspx") })
        {
            Repost(by, "Adminappend.aspx", b => b.Post("Button1", "TextBox1", name + "x", "TextBox2", "pw"), lands);
            Repost(by, "Adminmanger.aspx", b => b.Click(name, "删除"), lands);
            Repost(by, "Product.aspx", b => b.Click(product[1], "删除"), lands);
            Repost(by, "adslpooledit.aspx?id=" + pool, b => b.Post("Button1", "TextBox1", product[0] + "x"), lands);
        }
        Repost(stranger, "Usercount.aspx", b => b.Post("Button1", "TextBox6", account, "TextBox8", "5"), "login.aspx");
        Repost(stranger, "Serviceappend.aspx", b => b.Post("Button1", "TextBox1", account), "login.aspx");
        Repost(stranger, "Userorder.aspx", b => b.Click(account, "删除"), "login.aspx");
        Repost(stranger, "onlineuser.aspx", b => b.Click(account, "强制离线"), "login.aspx");
        Assert.Null(Db.Value("select id from admin where user_name=@p0", name + "x"));
        Assert.NotNull(Db.Value("select id from admin where user_name=@p0", name));
        Assert.NotNull(Db.Value("select id from product where product_name=@p0", product[1]));
        Assert.Equal(product[0], Db.Value("select daikuan from Rate where id=@p0", pool));
        Assert.Equal(90m, Db.Value("select user_count from user_inform where user_pppoed=@p0", account));
        Assert.Equal(1L, Db.Value("select count(*) from user_pppoe where user_name=@p0", account));
        Assert.NotNull(Db.Value("select id from user_order where user_name=@p0", account));
        Assert.False(Bas.Received("·40967‖" + account + "‖·"));
        Db.Value("update user_pppoe set user_Stat='离线' where user_name=@p0", account);
    }

    [Fact]
    public void A_subscriber_is_added_once_with_a_numeric_telephone()
    {
        var b = Browser.Operator();
        string account = b.AddSubscriber(Db.Unique("u"));
        var row = Db.Rows("select * from user_inform where user_pppoed=@p0", account)[0];
        Assert.Equal("张三", row["user_name"]);
        Assert.Equal(0m, row["user_count"]);
        Assert.Equal("admin", row["user_manger"]);

        b.Post("Button1", "TextBox6", account.ToUpper());
        Assert.True(b.Alerted("拨号帐户必须唯一"));
        b.Post("Button1", "TextBox6", Db.Unique("u"), "TextBox4", "12a");
        Assert.True(b.Alerted("错误了,用户电话肯定应该是数字才认可"));
        Assert.Equal(1L, Db.Value("select count(*) from user_inform where user_pppoed=@p0", account));
    }

    [Fact]
    public void Subscribers_are_found_by_name_account_and_telephone_and_listed_page_by_page()
    {
        var b = Browser.Operator();
        while (Convert.ToInt64(Db.Value("select count(*) from user_inform")) < 10) b.AddSubscriber(Db.Unique("u"));
        string account = Db.Unique("u"), name = Db.Unique("n"), telephone = Db.Unique("1");
        b.AddSubscriber(account, null, name, telephone);
        b.Get("Usermanager.aspx");
        b.Post("Button3", "TextBox1", name);
        Assert.Contains(">" + account + "<", b.Html);
        b.Post("Button5", "TextBox3", account);
        Assert.Contains(">" + name + "<", b.Html);
        b.Post("Button4", "TextBox2", telephone);
        Assert.Contains(">" + account + "<", b.Html);
        b.Post("Button5", "TextBox3", account + "x");
        Assert.True(b.Alerted("查无此帐号"));

        b.Get("Usermanager.aspx");
        b.Post("Button4", "TextBox2", "*");
        Assert.Contains(">" + account + "<", b.Html);
        b.Post("Turn", "txtGoPage", "2");
        Assert.DoesNotContain(">" + account + "<", b.Html);
        Assert.Contains("<tr>", b.Html);
        b.Post("Turn", "txtGoPage", "x");
        Assert.True(b.Alerted("请输入正确的页码"));
    }

    [Fact]
    public void A_subscriber_is_deleted_only_without_service_orders()
    {
        var b = Browser.Operator();
        string account = b.AddSubscriber(Db.Unique("u"), "100");
        Orders.Add(b, account, Orders.Product(b, 10, 10));
        b.Get("Usermanager.aspx");
        b.Post("Button5", "TextBox3", account);
        b.Click(account, "删除");
        Assert.True(b.Alerted("该用户还有服务订单"));
        Assert.NotNull(Db.Value("select id from user_inform where user_pppoed=@p0", account));

        b.Get("Serviceuserorder.aspx?pppoename=" + account);
        b.Click(account, "删除");
        b.Get("Usermanager.aspx");
        b.Post("Button5", "TextBox3", account);
        b.Click(account, "删除");
        Assert.True(b.Alerted("删除用户成功"));
        Assert.Null(Db.Value("select id from user_inform where user_pppoed=@p0", account));
        Assert.True(Bas.Received("·40967‖" + account + "‖·"));
    }

    [Fact]
    public void Editing_a_subscriber_renames_the_account_in_its_service_orders_and_tells_the_BAS()
    {
        var b = Browser.Operator();
        string account = b.AddSubscriber(Db.Unique("u"), "100"), renamed = Db.Unique("r");
        Orders.Add(b, account, Orders.Product(b, 10, 10));
        object id = Db.Value("select id from user_inform where user_pppoed=@p0", account);
        b.Get("Useredit.aspx?id=" + id);
        Assert.Contains("value=\"" + account + "\"", b.Html);
        b.Post("Button1", "TextBox6", renamed, "TextBox7", "newpw", "DropDownList1", "女");
        Assert.True(b.Alerted("更新用户数据成功"));
        var row = Db.Rows("select * from user_inform where id=@p0", id)[0];
        Assert.Equal(renamed, row["user_pppoed"]);
        Assert.Equal("女", row["user_sex"]);
        Assert.Equal("newpw", Db.Value("select user_password from user_pppoe where user_name=@p0", renamed));
        Assert.Null(Db.Value("select id from user_pppoe where user_name=@p0", account));
        Assert.True(Bas.Received("·40967‖" + renamed + "‖·"));

        string other = b.AddSubscriber(Db.Unique("u"));
        b.Get("Useredit.aspx?id=" + id);
        b.Post("Button1", "TextBox6", other);
        Assert.True(b.Alerted("帐户名修改是不成功的"));
        Assert.Equal(renamed, Db.Value("select user_pppoed from user_inform where id=@p0", id));
    }

    [Fact]
    public void A_balance_is_topped_up_by_id_and_by_account_and_logged()
    {
        var b = Browser.Operator();
        string account = b.AddSubscriber(Db.Unique("u"), "12.5");
        object id = Db.Value("select id from user_inform where user_pppoed=@p0", account);
        b.Get("Useridcount.aspx?id=" + id);
        b.Post("Button1", "TextBox8", "7.5");
        Assert.True(b.Alerted("进行充值成功"));
        Assert.Equal(20m, Db.Value("select user_count from user_inform where id=@p0", id));
        b.Post("Button1", "TextBox8", "abc");
        Assert.True(b.Alerted("对不起，该项是数字录入"));

        b.Get("Usercount.aspx");
        b.Post("Button3", "TextBox6", account);
        Assert.Contains(">" + account + "<", b.Html);
        b.Post("Button1", "TextBox6", account + "x", "TextBox8", "5");
        Assert.True(b.Alerted("对不起，不存在该帐户"));
        Assert.Equal(20m, Db.Value("select user_count from user_inform where id=@p0", id));
        var log = Db.Rows("select manager, count from user_countlog where username=@p0 order by id", account);
        Assert.Equal(new object[] { 12.5m, 7.5m }, log.ConvertAll(r => r["count"]));
        Assert.All(log, r => Assert.Equal("admin", r["manager"]));
    }

    [Fact]
    public void A_subscribers_online_log_is_viewed_and_deleted_one_and_all_but_open_sessions()
    {
        var b = Browser.Operator();
        string account = Db.Unique("u");
        foreach (string end in new[] { "2026-01-01 10:00", "2026-01-02 10:00", "???" })
            Db.Value("insert into log (log_user, log_endtime, session_time) values (@p0, @p1, @p2)", account, end, end == "???" ? "???" : "3600");
        b.Get("usernetwork.aspx?user_pppoed=" + account);
        b.Click("2026-01-01 10:00", "删除");
        Assert.True(b.Alerted("该用户上网日志删除成功"));
        Assert.DoesNotContain("2026-01-01 10:00", b.Html);
        Assert.Contains("2026-01-02 10:00", b.Html);
        b.Click("???", "删除");
        b.Post("Button2");
        Assert.Equal(new object[] { "???" }, Db.Rows("select log_endtime from log where log_user=@p0", account).ConvertAll(r => r["log_endtime"]));
    }

    [Fact]
    public void The_system_configuration_page_opens()
    {
        var b = Browser.Operator();
        b.Get("Systemconfig.aspx");
        Assert.Equal("Systemconfig.aspx", b.Page);
        Assert.Contains("系统配置", b.Html);
    }
}
