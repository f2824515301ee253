/*
 * Shows published products to the super administrator and removes one when its row issues DelCmd;
 * the other buttons lead to the add-product page or back to the manager page. The grid is bound
 * from readproduct only on the first request, so each delete ends with a script that reloads the
 * page to show the current list.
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
public partial class admin_Product : System.Web.UI.Page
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
            DataTable dt = sql.readproduct();
            GridView1.DataSource = dt;
            GridView1.DataBind();
        }
    }
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // Only DelCmd deletes; the command argument is the product id as an integer.
        if (e.CommandName == "DelCmd")
        {
            int tid = Convert.ToInt32(e.CommandArgument);
            AdoSql tsql = new AdoSql();
            tsql.ExecuteSqlWrite("delete from product where id=" + tid);
            Response.Write("<script>alert('该发布的产品删除成功！  ');window.location.href='Product.aspx'</script>");


        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("Product_append.aspx");
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("manager.aspx");
    }
}
