using System;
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
