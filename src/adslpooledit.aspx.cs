/*
 * Edits one address pool record: the rate row whose id arrives in the query string. Page_Load
 * admits only the admin session and, on the first request, fills the three text boxes from
 * readrateid. Button1_Click writes them back with an update and returns to the pool list;
 * Button2_Click returns without saving.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using brivalin.sql;
using System.Data;

public partial class admin_adslpooledit : System.Web.UI.Page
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
        if (!this.IsPostBack)
        {
            AdoSql sql = new AdoSql();
            // Throws if id is missing or not an integer; the boxes stay empty unless exactly one
            // row matches.
            DataTable dt = sql.readrateid(int.Parse(Request.QueryString["id"].ToString()));
            if (dt.Rows.Count == 1)
            {
                TextBox1.Text = dt.Rows[0]["daikuan"].ToString();
                TextBox2.Text = dt.Rows[0]["pool"].ToString();
                TextBox3.Text = dt.Rows[0]["ratedown"].ToString();
            }
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("adslpool.aspx");


    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The first two fields must be non-empty after trimming and at most 45 characters
        // untrimmed; TextBox3 is not checked.
        if (TextBox1.Text.Trim()==""|TextBox2.Text.Trim()==""|TextBox1.Text.Length>45|TextBox2.Text.Length>45)
        {
            Response.Write("<script>alert('文本录入限制是1位到45位,更正错误后再进行添加!  ')</script>");
            return;

        }
        // Parsing the id and running the update are both inside the try, so either failure shows
        // the failure alert.
        try
        {
            AdoSql sql = new AdoSql();
            sql.ExecuteSqlWrite("update rate set daikuan='" + TextBox1.Text.Replace("'", "''") + "',pool='" + TextBox2.Text.Replace("'", "''") + "',ratedown='" + TextBox3.Text.Replace("'", "''") + "' where id=" + int.Parse(Request.QueryString["id"].ToString()));
            Response.Write("<script>alert('地址池更新成功!  ');window.location.href='adslpool.aspx'</script>");
        }
        catch 
        {
            Response.Write("<script>alert('地址池修改失败!  ');window.location.href='adslpool.aspx'</script>");
        }


    }
}
