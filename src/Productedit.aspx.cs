/*
 * Admin-only product edit page. The first GET loads one product by the id query value, loads the
 * rate list, and fills the form. The save button checks the name, days and amount, writes every
 * field back with one UPDATE, and sends the browser to Product.aspx. A session without Useradmin
 * goes to login.aspx, and any other user name goes to manager.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_Productedit : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Useradmin"] == null)
        {
            Response.Redirect("login.aspx");
            return;
        }
        if (Session["Useradmin"].ToString() != "admin")
        {
            Response.Redirect("manager.aspx");
            return;
        }
        if (!IsPostBack )
        {
            brivalin.sql.AdoSql ss = new brivalin.sql.AdoSql();
            // The id query value must be present and must be an integer; otherwise ToString or
            // int.Parse throws before anything is shown.
            System.Data.DataTable dt = ss.ReadproductByID(int.Parse(Request.QueryString["id"].ToString()));
            brivalin.sql.AdoSql kk = new brivalin.sql.AdoSql();
            System.Data.DataTable jj = kk.readrate();
            // The list is filled before the product row is read back, because assigning
            // DropDownList1.Text below selects the existing item whose value equals the stored
            // rate.
            for (int i = 0; i < jj.Rows.Count; i++)
            {
                DropDownList1.Items.Add(jj.Rows[i]["daikuan"].ToString());
            }
            // Only a result of exactly one row fills the form; zero rows leave the fields empty.
            if (dt.Rows.Count == 1)
            {
                TextBox1.Text = dt.Rows[0]["product_name"].ToString();
                TextBox2.Text = dt.Rows[0]["product_time"].ToString();
                DropDownList1.Text = dt.Rows[0]["product_rate"].ToString();
                TextBox4.Text = dt.Rows[0]["product_count"].ToString();
                TextBox5.Text = dt.Rows[0]["product_images"].ToString();
                FreeTextBox1.Text = dt.Rows[0]["product_content"].ToString();
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {


        // The non-short-circuit | makes both lengths get computed; a trimmed name of 1 or 46
        // characters is rejected, and 2 to 45 passes.
        if (TextBox1.Text.Trim().Length > 45 | TextBox1.Text.Trim().Length < 2)
        {
            Response.Write("<script>alert('带宽名称至少应该输入2位-45位  ')</script>");
            TextBox1.Focus();
            return;
        }
        if (!this.IsNumberic(TextBox2.Text))
        {
            Response.Write("<script>alert('服务天数,怎么会不是数字,请更正!  ')</script>");
            TextBox2.Focus();
            return;
        }
        if (!this.IsNumberic(TextBox4.Text))
        {
            Response.Write("<script>alert('对不起，金额是数字,请输入正确金额数据!  ')</script>");
            TextBox4.Focus();
            return;
        }
        try
        {
            brivalin.sql.AdoSql aa = new brivalin.sql.AdoSql();
            // Each text value has its single quotes doubled so it stays inside its quoted SQL
            // literal, e.g. O'Neil becomes O''Neil; the id is parsed again as an integer.
            aa.ExecuteSqlWrite("update product set product_name='" + TextBox1.Text.Replace("'", "''") + "',product_rate='" + DropDownList1.Text.Replace("'", "''") + "',product_content='" + FreeTextBox1.Text.Replace("'", "''") + "',product_count='" + TextBox4.Text.Replace("'", "''") + "',product_time='" + TextBox2.Text.Replace("'", "''") + "',product_images='" + TextBox5.Text.Replace("'", "''") + "' where id=" + int.Parse(Request.QueryString["id"].ToString()));
            Response.Write("<script>alert('更新产品成功！  ');window.location.href='Product.aspx'</script>");
        }
        catch
        {
            Response.Write("<script>alert('更新产品失败,请修改再次更新!  ')</script>");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("Product.aspx");
    }
    /// <summary>
    /// Returns true when Convert.ToSingle accepts the text under the current culture, so "30", "-5"
    /// and "12.5" pass, while "" or "abc" throw and give false.
    /// </summary>
    public bool IsNumberic(string tmp)
    {
        try
        {
            System.Convert.ToSingle(tmp);
            return true;
        }
        catch
        { return false; }
    }
}
