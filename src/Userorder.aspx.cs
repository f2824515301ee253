/*
 * Lists user orders for any logged-in administrator, deletes an order on DelCmd and pages the
 * grid. The list is loaded from readuserorder on the first request and again on each page change,
 * so paging rebinds from a fresh query.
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

public partial class admin_Userorder : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Useradmin"] == null)
        {
            Response.Redirect("login.aspx");
            return;
        }
        if (!this.IsPostBack)
        {
            AdoSql sql = new AdoSql();
            DataTable dt = sql.readuserorder();
            GridView1.DataSource = dt;
            GridView1.DataBind();
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("manager.aspx");
    }
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // The command argument is the order id; after the delete, the script reloads the page so
        // the grid is rebuilt.
        if (e.CommandName == "DelCmd")
        {
            int tid = Convert.ToInt32(e.CommandArgument);
            AdoSql sql = new AdoSql();
            sql.ExecuteSqlWrite("delete from user_order where id=" + tid);
            Response.Write("<script>alert('删除用户订单成功！  ');window.location.href='Userorder.aspx'</script>");


        }
    }

    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Page_Load binds only on the first request, so a page change must rebind the grid itself
        // with new data.
        GridView1.PageIndex = e.NewPageIndex;
        AdoSql sql = new AdoSql();
        DataTable dt = sql.readuserorder();
        GridView1.DataSource = dt;
        GridView1.DataBind();

    }
}
