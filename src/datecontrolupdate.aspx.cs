/*
 * Admin-only editor for one datecontrol row chosen by the id query value. The first GET fills
 * seven text boxes from columns x1 to x7. Saving writes all seven back as quoted strings, sends a
 * fixed UDP notice, and returns to datecontrol.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_datecontrolupdate : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Useradmin"] == null)
        {
            Response.Redirect("login.aspx");
            return;
        }
        if (Session["Useradmin"].ToString()!="admin")
        {
            Response.Redirect("manager.aspx");
            return;
        }
        if (!IsPostBack )
        {
            brivalin.sql.AdoSql aa = new brivalin.sql.AdoSql();
            DataTable dd = aa.readdateid(int.Parse(Request.QueryString["id"].ToString()));
            // Only a result of exactly one row fills the boxes; otherwise they stay empty.
            if (dd.Rows.Count == 1)
            {
                TextBox1.Text = dd.Rows[0]["x1"].ToString();
                TextBox2.Text = dd.Rows[0]["x2"].ToString();
                TextBox3.Text = dd.Rows[0]["x3"].ToString();
                TextBox4.Text = dd.Rows[0]["x4"].ToString();
                TextBox5.Text = dd.Rows[0]["x5"].ToString();
                TextBox6.Text = dd.Rows[0]["x6"].ToString();
                TextBox7.Text = dd.Rows[0]["x7"].ToString();
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        try
        {
            brivalin.sql.AdoSql ss = new brivalin.sql.AdoSql();
            // No field is validated: every value is stored as text with its single quotes doubled,
            // and the id is parsed again from the query string.
            ss.ExecuteSqlWrite("update datecontrol set x1='" + TextBox1.Text.Replace("'", "''") + "',x2='" + TextBox2.Text.Replace("'", "''") + "',x3='" + TextBox3.Text.Replace("'", "''") + "',x4='" + TextBox4.Text.Replace("'", "''") + "',x5='" + TextBox5.Text.Replace("'", "''") + "',x6='" + TextBox6.Text.Replace("'", "''") + "',x7='" + TextBox7.Text.Replace("'", "''") + "' where id=" + int.Parse(Request.QueryString["id"].ToString()));
            websock.sock.MySocket sockk = new websock.sock.MySocket();
            // The fixed notice is sent only after the UPDATE returns; an exception from either
            // call, or from a bad id, is caught and shows the failure alert instead.
            sockk.Socksendudp("·40976‖modify-dorvoza-cxz‖");
            Response.Write("<script>alert('更新数据成功!  ');window.location.href='datecontrol.aspx'</script>");
        }
        catch
        {
            Response.Write("<script>alert('更新数据失败!  ')</script>");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("datecontrol.aspx");
    }
}
