using System;
using Xunit;

// the subscribers' own pages
public class SubscriberTests
{
    static Browser Subscriber(string account, string password)
    {
        var s = new Browser();
        s.Get("Default.aspx");
        s.Post("Button1", "TextBox1", account, "TextBox2", password);
        return s;
    }

    [Fact]
    public void A_subscriber_logs_in_with_its_password_only()
    {
        string account = Browser.Operator().AddSubscriber(Db.Unique("u"));
        var s = Subscriber(account, "wrong");
        Assert.Equal("Default.aspx", s.Page);
        Assert.True(s.Alerted("帐户或密码错误"));
        s.Get("index.aspx");
        Assert.Equal("Default.aspx", s.Page);

        s = Subscriber(account, "pw" + account);
        Assert.Equal("main.aspx", s.Page);
        foreach (string page in new[] { "index.aspx", "fuwuedit.aspx", "userreport.aspx" })
            Assert.Contains("href=\"" + page + "\"", s.Html);
    }

    [Fact]
    public void A_new_unexpired_card_recharges_once_and_a_wrong_captcha_or_expired_card_is_refused()
    {
        string account = Browser.Operator().AddSubscriber(Db.Unique("u"), "10");
        string card = Db.Unique("c"), old = Db.Unique("c");
        Db.Value("insert into count_card (card_number, card_pass, card_count, card_enddate, card_stat) values (@p0, '123', 50, @p1, '新卡'), (@p2, '123', 50, @p3, '新卡')",
            card, DateTime.Now.AddDays(30), old, DateTime.Now.AddDays(-1));
        var s = Subscriber(account, "pw" + account);
        s.Get("index.aspx");
        string code = s.Captcha();
        s.Post("Button1", "TextBox1", card, "TextBox2", "123", "TextBox3", code + "0");
        Assert.True(s.Alerted("对不起，验证码不正确"));
        s.Post("Button1", "TextBox1", old, "TextBox2", "123", "TextBox3", code);
        Assert.True(s.Alerted("对不起，充值卡为废卡"));
        s.Post("Button1", "TextBox1", card, "TextBox2", "123", "TextBox3", code);
        Assert.True(s.Alerted("恭喜您, 充值成功"));
        Assert.Equal(60m, Db.Value("select user_count from user_inform where user_pppoed=@p0", account));
        var row = Db.Rows("select card_stat, card_user from count_card where card_number=@p0", card)[0];
        Assert.Equal("废卡", row["card_stat"]);
        Assert.Equal(account, row["card_user"]);
        Assert.Equal("充值卡", Db.Value("select manager from user_countlog where username=@p0 and count=50", account));

        s.Get("index.aspx");
        s.Post("Button1", "TextBox1", card, "TextBox2", "123", "TextBox3", s.Captcha());
        Assert.True(s.Alerted("对不起，充值卡号不存在"));
        Assert.Equal(60m, Db.Value("select user_count from user_inform where user_pppoed=@p0", account));
    }

    [Fact]
    public void Recharging_and_paging_the_log_need_a_session_and_the_captcha_that_the_site_drew()
    {
        string account = Browser.Operator().AddSubscriber(Db.Unique("u"), "10"), card = Db.Unique("c");
        Db.Value("insert into count_card (card_number, card_pass, card_count, card_enddate, card_stat) values (@p0, '123', 50, @p1, '新卡')", card, DateTime.Now.AddDays(30));
        Db.Value("insert into log (log_user, log_endtime, session_time) select @p0, seq, '60' from seq_1_to_21", account);
        var s = Subscriber(account, "pw" + account);
        s.Get("index.aspx");
        s.SetCookie("CheckCode", "1234");
        s.Post("Button1", "TextBox1", card, "TextBox2", "123", "TextBox3", "1234");
        Assert.True(s.Alerted("对不起，验证码不正确"));

        var expired = new Browser { Html = s.Html, Url = s.Url };
        expired.Post("Button1", "TextBox1", card, "TextBox2", "123", "TextBox3", expired.Captcha());
        Assert.Equal("Default.aspx", expired.Page);
        Assert.Equal(10m, Db.Value("select user_count from user_inform where user_pppoed=@p0", account));
        s.Get("userreport.aspx");
        expired = new Browser { Html = s.Html, Url = s.Url };
        expired.PostBack("GridView1", "Page$2");
        Assert.Equal("Default.aspx", expired.Page);
    }

    [Fact]
    public void A_subscriber_changes_its_service_password_typed_twice_alike()
    {
        var b = Browser.Operator();
        string account = b.AddSubscriber(Db.Unique("u"), "100");
        Orders.Add(b, account, Orders.Product(b, 10, 10));
        var s = Subscriber(account, "pw" + account);
        s.Get("fuwuedit.aspx");
        Assert.Contains(account, s.Html);
        s.Post("Button2", "TextBox1", "new1", "TextBox2", "new2");
        Assert.True(s.Alerted("两次密码输入不一样"));
        s.Post("Button2", "TextBox1", "New1", "TextBox2", "New1");
        Assert.True(s.Alerted("用户密码修改成功"));
        Assert.Equal("new1", Db.Value("select user_password from user_pppoe where user_name=@p0", account));
        Assert.True(Bas.Received("·40967‖" + account + "‖·"));
    }

    [Fact]
    public void A_subscriber_sees_its_own_online_log_only()
    {
        var b = Browser.Operator();
        string account = b.AddSubscriber(Db.Unique("u")), other = b.AddSubscriber(Db.Unique("u"));
        Db.Value("insert into log (log_user, log_endtime, session_time) values (@p0, 'mine', '60'), (@p1, 'theirs', '60')", account, other);
        var s = Subscriber(account, "pw" + account);
        s.Get("userreport.aspx");
        Assert.Contains(">mine<", s.Html);
        Assert.DoesNotContain(">theirs<", s.Html);
    }
}
