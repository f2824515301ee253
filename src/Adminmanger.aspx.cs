/*
 * Lists administrator accounts for the super administrator and deletes one when a grid row command
 * fires. Page_Load checks access on the Useradmin session value and binds readadminall only on the
 * first request. GridView1_RowCommand looks up the row's id with readadminid, refuses to delete
 * the account named admin, and otherwise deletes by id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using brivalin.sql;

public partial class admin_Adminmanger : System.Web.UI.Page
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
        if (!this.IsPostBack)
        {
            AdoSql sql = new AdoSql();
            DataTable dt = sql.readadminall();
            GridView1.DataSource = dt;
            GridView1.DataBind();


        }

    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("manager.aspx");
    }
    /// <summary>
    /// Every command name is handled as a delete; the command argument must be an integer id, or
    /// Convert.ToInt32 throws.
    /// </summary>
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
       
            int tid = Convert.ToInt32(e.CommandArgument);
            AdoSql sqlc=new AdoSql ();
            DataTable dtc = sqlc.readadminid(tid);
            // An id with no matching row just reloads the list.
            if (dtc.Rows.Count == 0)
            {
                Response.Redirect("Adminmanger.aspx");
                return;
            }
            if (dtc.Rows[0]["user_name"].ToString()=="admin")
            {
                Response.Write("<script>alert('超管用户admin是不能删除的！  ');window.location.href='Adminmanger.aspx'</script>");
                return;
            }
            AdoSql sql = new AdoSql();
            sql.ExecuteSqlWrite("delete from admin where id=" + tid);
            // Reloading through the script rebinds the grid, because Page_Load binds only on
            // non-postback requests.
            Response.Write("<script>alert('超管用户删除成功！  ');window.location.href='Adminmanger.aspx'</script>");
    }
}
