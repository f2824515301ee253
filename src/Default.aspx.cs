using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using brivalin.sql;

public partial class _Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Session["UserSession"] = null;
    }
    //普通用户登陆,帐户和密码检查
    protected void Button1_Click(object sender, EventArgs e)
    {
        AdoSql customer = new AdoSql();
        DataTable dt = customer.xiaoyan(TextBox1.Text, TextBox2.Text);
        if (dt.Rows.Count == 1)
        {
            Session["UserSession"] = dt.Rows[0]["user_pppoed"].ToString();
            Response.Redirect("main.aspx");
        }
        else
        {
            Response.Write("<script>alert('帐户或密码错误,请重新输入!  ')</script>");
        }
    }
}
