/*
 * Tops up an account's stored balance and logs the top-up. Page_Load only requires a logged-in
 * session. Button1_Click validates the account name and amount, reads the current balance with
 * readuser, adds the amount, then updates user_inform and inserts a user_countlog row.
 * Button3_Click shows the account's row in the grid.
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

public partial class admin_Usercount : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Useradmin"] == null)
        {
            Response.Redirect("login.aspx");
            return;
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (TextBox6.Text.Trim().Length<1 || TextBox6.Text.Trim().Length>20)
        {
            Response.Write("<script>alert('帐户名太长或太短,请更正后,再进行充值!  ')</script>");
            TextBox6.Focus();
            return;
        }
        if (TextBox8.Text.Trim().Length<1)
        {
            Response.Write("<script>alert('对不起，请输入充值金额后再进行充值!  ')</script>");
            TextBox8.Focus();
            return;

        }
        // IsNumberic accepts any text Convert.ToSingle parses, including negative values, which
        // then lower the balance.
        if (!IsNumberic(TextBox8.Text))
        {
            Response.Write("<script>alert('对不起，该项是数字录入,请输入正确充值金额!  ')</script>");
            TextBox8.Focus();
            return;
        }
        AdoSql sql = new AdoSql();
        // The account is looked up and updated by its lowercased name, while the log row keeps the
        // name as typed.
        DataTable dt = sql.readuser(TextBox6.Text.ToLower());
        double count;
        if (dt.Rows.Count == 1)
        {
            // An empty stored balance counts as zero, so empty plus a top-up of 50 gives 50;
            // otherwise 20 plus 50 gives 70.
            if (dt.Rows[0]["user_count"].ToString() == "")
            {
                count = 0;
            }
            else
            {
                count = Convert.ToDouble(dt.Rows[0]["user_count"].ToString());
            }
        }
        else
        {
            Response.Write("<script>alert('对不起，不存在该帐户,请更正帐户名再进行充值!  ')</script>");
            TextBox6.Focus();
            return;
        }
        count += Convert.ToDouble(TextBox8.Text);

        AdoSql docksql = new AdoSql();

        docksql.ExecuteSqlWrite("update user_inform set user_count='" + count + "' where user_pppoed='" + TextBox6.Text.ToLower().Replace("'", "''") + "'");

        AdoSql isql = new AdoSql();

        // The log stores the typed amount text, not the new balance.
        isql.ExecuteSqlWrite("insert user_countlog (username,indate,manager,count) values('" + TextBox6.Text.Replace("'", "''") + "','" + System.DateTime.Now + "','" +Session["Useradmin"].ToString() + "','" + TextBox8.Text + "')");
        TextBox6.Text = "";
        TextBox8.Text = "";
        // The text boxes are cleared here, but the script's reload also resets the form.
        Response.Write("<script>alert('进行充值成功！  ');window.location.href='Usercount.aspx'</script>");
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("manager.aspx");
    }
    public bool IsNumberic(string tmp)
    {
        try
        {
            Convert.ToSingle(tmp);
            return true;
        }
        catch
        {
            return false;
        }
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        AdoSql sql = new AdoSql();
        DataTable dt = sql.readuser(TextBox6.Text.ToLower());
        GridView1.DataSource = dt;
        GridView1.DataBind();
    }
}
