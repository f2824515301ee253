using System;
using Xunit;

// products, bandwidth pools, NAS permits, time control
public class CatalogTests
{
    [Fact]
    public void A_pool_is_added_edited_and_deleted()
    {
        var b = Browser.Operator();
        string rate = Db.Unique("r");
        b.Get("adslpoolappend.aspx");
        b.Post("Button1", "TextBox1", rate, "TextBox2", "", "TextBox3", "1M");
        Assert.True(b.Alerted("文本录入限制是1位到45位"));
        b.Post("Button1", "TextBox1", rate, "TextBox2", "10.0.0.0/24", "TextBox3", new string('M', 46));
        Assert.True(b.Alerted("添加失败,请更正错误后再进行添加"));
        b.Post("Button1", "TextBox1", rate, "TextBox2", "10.0.0.0/24", "TextBox3", "1M");
        Assert.True(b.Alerted("带宽和地址池对应添加成功"));
        object id = Db.Value("select id from rate where daikuan=@p0", rate);

        b.Get("adslpool.aspx");
        Assert.Contains("href=\"adslpooledit.aspx?id=" + id + "\"", b.Html);
        b.Get("adslpooledit.aspx?id=" + id);
        Assert.Contains("value=\"10.0.0.0/24\"", b.Html);
        b.Post("Button1", "TextBox2", "10.0.1.0/24", "TextBox3", "2M");
        Assert.True(b.Alerted("地址池更新成功"));
        var row = Db.Rows("select pool, ratedown from Rate where id=@p0", id)[0];
        Assert.Equal("10.0.1.0/24", row["pool"]);
        Assert.Equal("2M", row["ratedown"]);

        b.Get("adslpool.aspx");
        b.Click(rate, "删除");
        Assert.True(b.Alerted("地址池删除成功"));
        Assert.Null(Db.Value("select id from rate where id=@p0", id));
    }

    [Fact]
    public void A_product_is_published_with_a_pool_rate_and_rich_text_edited_and_deleted()
    {
        var b = Browser.Operator();
        string[] made = Orders.Product(b, 30, 50);
        string product = Db.Unique("p");
        b.Get("Product_append.aspx");
        Assert.Contains(">" + made[0] + "<", b.Html);
        b.Post("Button1", "TextBox1", product, "TextBox2", "三十", "DropDownList1", made[0], "TextBox4", "50");
        Assert.True(b.Alerted("服务天数是数字格式"));
        b.Post("Button1", "TextBox1", product, "TextBox2", "30", "DropDownList1", made[0], "TextBox4", "五十");
        Assert.True(b.Alerted("请输入正确金额数据"));
        b.Post("Button1", "TextBox1", product, "TextBox2", "30", "DropDownList1", made[0], "TextBox4", "50",
            "TextBox5", "a.gif", "FreeTextBox1", "<p>包月 <b>1M</b> it's</p>");
        Assert.True(b.Alerted("发布产品成功"));
        var row = Db.Rows("select * from product where product_name=@p0", product)[0];
        Assert.Equal(made[0], row["product_rate"]);
        Assert.Equal("<p>包月 <b>1M</b> it's</p>", row["product_content"]);

        b.Get("Productedit.aspx?id=" + row["id"]);
        Assert.Contains("&lt;b&gt;1M&lt;/b&gt;", b.Html);
        b.Post("Button1", "TextBox4", "60", "TextBox2", "x");
        Assert.True(b.Alerted("服务天数,怎么会不是数字"));
        b.Post("Button1", "TextBox4", "60", "TextBox2", "30", "FreeTextBox1", "<p>新</p>");
        Assert.True(b.Alerted("更新产品成功"));
        row = Db.Rows("select * from product where id=@p0", row["id"])[0];
        Assert.Equal("60", row["product_count"]);
        Assert.Equal("30", row["product_time"]);
        Assert.Equal("<p>新</p>", row["product_content"]);

        b.Get("Product.aspx");
        b.Click(product, "删除");
        Assert.True(b.Alerted("该发布的产品删除成功"));
        Assert.Null(Db.Value("select id from product where id=@p0", row["id"]));
    }

    [Fact]
    public void A_NAS_permit_needs_both_fields_and_is_added_and_deleted()
    {
        var b = Browser.Operator();
        string address = Db.Unique("nas");
        b.Get("nasadd.aspx");
        b.Post("Button1", "TextBox1", "", "TextBox2", address);
        Assert.Null(Db.Value("select id from nas where address=@p0", address));
        b.Post("Button1", "TextBox1", "192.0.2.1", "TextBox2", address);
        Assert.True(b.Alerted("许可NAS接入,添加成功"));
        Assert.Equal("192.0.2.1", Db.Value("select ipaddress from nas where address=@p0", address));
        b.Get("nasmanager.aspx");
        b.Click(address, "删除");
        Assert.True(b.Alerted("该NAS地址接入许可删除成功"));
        Assert.Null(Db.Value("select id from nas where address=@p0", address));
    }

    [Fact]
    public void The_time_control_row_is_edited_and_the_BAS_told()
    {
        var b = Browser.Operator();
        int before = Bas.Count("·40976‖modify-dorvoza-cxz‖");
        b.Get("datecontrol.aspx");
        Assert.Contains("href=\"datecontrolupdate.aspx?id=1\"", b.Html);
        b.Get("datecontrolupdate.aspx?id=1");
        b.Post("Button1", "TextBox3", "8-18", "TextBox7", "0-12");
        Assert.True(b.Alerted("更新数据成功"));
        var row = Db.Rows("select * from datecontrol where id=1")[0];
        Assert.Equal("8-18", row["x3"]);
        Assert.Equal("0-12", row["x7"]);
        Assert.True(Bas.Received("·40976‖modify-dorvoza-cxz‖"));
        Assert.True(Bas.Count("·40976‖modify-dorvoza-cxz‖") > before);
    }
}
