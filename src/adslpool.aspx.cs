/*
 * Admin-only list of the rows returned by readrate, the same source the product edit page fills
 * its rate list from, with a delete command on each row. A session without Useradmin goes to
 * login.aspx, and a non-admin user goes to manager.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_adslpool : System.Web.UI.Page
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
        if (!IsPostBack)
        {
            brivalin.sql.AdoSql ss = new brivalin.sql.AdoSql();
            System.Data.DataTable dt = ss.readrate();
            GridView1.DataSource = dt;
            GridView1.DataBind();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("adslpoolappend.aspx");
    }
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "DelCmd")
        {
            try
            {
                // CommandArgument is the row id; a non-integer makes Convert.ToInt32 throw, which
                // lands in the catch and shows the failure alert.
                int tid = Convert.ToInt32(e.CommandArgument);
                brivalin.sql.AdoSql aa = new brivalin.sql.AdoSql();
                aa.ExecuteSqlWrite("delete from rate where id=" + tid);
                // On success the script reloads adslpool.aspx, so the grid is bound again without
                // the deleted row.
                Response.Write("<script>alert('地址池删除成功!  ');window.location.href='adslpool.aspx'</script>");
            }
            catch
            {
                Response.Write("<script>alert('地址池删除失败!  ')</script>");
            }
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("manager.aspx");
    }
}
