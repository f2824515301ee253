/*
 * Admin-only form that adds one row to the rate table from three text boxes (daikuan, pool,
 * ratedown), then returns to adslpool.aspx.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using eWorld.UI;
using brivalin.sql;
using websock.sock;
using System.Net.Sockets;


public partial class admin_adslpoolappend : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Useradmin"] == null)
        {
            Response.Redirect("login.aspx");
        }
        else
        {
            // Any session name other than exactly "admin" is sent to manager.aspx, and
            // Response.Redirect ends the response there.
            if (Session["Useradmin"].ToString() != "admin")
            {
                Response.Redirect("manager.aspx");
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // TextBox1 and TextBox2 must be non-blank after Trim and at most 45 raw characters.
        // TextBox3 is not checked and is stored as typed, even when empty.
        if (TextBox1.Text.Trim().Equals("") | TextBox2.Text.Trim().Equals("") | TextBox1.Text.Length > 45 | TextBox2.Text.Length > 45)
        {
            Response.Write("<script>alert('文本录入限制是1位到45位,更正错误后再进行添加!  ')</script>");
            return;
        }
        // Any exception from the insert becomes the generic failure alert, and the page stays on
        // the form.
        try
        {
            AdoSql _dorvoza = new AdoSql();
            _dorvoza.ExecuteSqlWrite("insert into rate (daikuan,pool,ratedown) values(@daikuan,@pool,@ratedown)",
                new SqlParameter("@daikuan", TextBox1.Text),
                new SqlParameter("@pool", TextBox2.Text),
                new SqlParameter("@ratedown", TextBox3.Text));
            Response.Write("<script>alert('带宽和地址池对应添加成功!  ');window.location.href='adslpool.aspx'</script>");

        }
        catch
        {
            Response.Write("<script>alert('添加失败,请更正错误后再进行添加!  ')</script>");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("adslpool.aspx");
    }
}
