using Xunit;

public class LoginTests
{
    [Fact]
    public void Admin_logs_in_through_the_captcha_reaches_the_menu_and_logs_out()
    {
        var b = Browser.Operator();
        foreach (string page in new[] { "Usermanager.aspx", "Userappend.aspx", "Usercount.aspx", "serviceorder.aspx", "Serviceappend.aspx",
            "Servicedaoqi.aspx", "Userorder.aspx", "onlineuser.aspx", "Systemconfig.aspx", "Adminmanger.aspx", "Adminappend.aspx",
            "Product.aspx", "Product_append.aspx", "adslpool.aspx", "nasmanager.aspx", "datecontrol.aspx", "Countlog.aspx" })
            Assert.Contains("href=\"" + page + "\"", b.Html);
        b.Get("login.aspx");
        b.Get("manager.aspx");
        Assert.Equal("login.aspx", b.Page);
    }

    [Theory]
    [InlineData("admin", "admin", false, null)]
    [InlineData("admin", "wrong", true, null)]
    [InlineData("ad'min", "admin", true, "超级用户名存在非法输入")]
    public void A_wrong_captcha_password_or_a_quoted_name_stays_on_login(string name, string password, bool rightCaptcha, string alert)
    {
        var b = new Browser();
        b.Get("login.aspx");
        string code = b.Captcha();
        b.Post("LoginCmd", "UserNameStr", name, "PassWordStr", password, "TextBox1", rightCaptcha ? code : code + "1");
        Assert.Equal("login.aspx", b.Page);
        if (alert != null) Assert.True(b.Alerted(alert));
        b.Get("manager.aspx");
        Assert.Equal("login.aspx", b.Page);
    }

    [Fact]
    public void A_captcha_cookie_that_the_browser_set_itself_does_not_log_in()
    {
        var b = new Browser();
        b.Get("login.aspx");
        b.SetCookie("CheckCode", "1234");
        b.Post("LoginCmd", "UserNameStr", "admin", "PassWordStr", "admin", "TextBox1", "1234");
        Assert.Equal("login.aspx", b.Page);
    }

    [Fact]
    public void An_unauthenticated_visit_of_the_menu_goes_to_login()
    {
        var b = new Browser();
        b.Get("manager.aspx");
        Assert.Equal("login.aspx", b.Page);
    }
}
