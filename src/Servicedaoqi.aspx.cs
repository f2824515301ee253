/*
 * Lists the records from readservicedaoqi for the date chosen in txtDate1 in a paged grid. Every
 * handler that changes the view (first load, pager, go-to-page box, search button) queries again
 * with the current date and rebinds, since the grid keeps no data source across postbacks. Any
 * session with Useradmin set may use it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_Servicedaoqi : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Useradmin"] == null)
        {
            Response.Redirect("login.aspx");
            return;
        }
        if (!IsPostBack)
        {
            
            brivalin.sql.AdoSql ss = new brivalin.sql.AdoSql();
            // On first load the query uses the initial SelectedDate of the date control.
            System.Data.DataTable dt = ss.readservicedaoqi(txtDate1.SelectedDate);
            GridView1.DataSource = dt;
            GridView1.DataBind();
        }
    }
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridView1.PageIndex = e.NewPageIndex;
        brivalin.sql.AdoSql ss = new brivalin.sql.AdoSql();
        System.Data.DataTable dt = ss.readservicedaoqi(txtDate1.SelectedDate);
        GridView1.DataSource = dt;
        GridView1.DataBind();
    }
    protected void Turn_Click(object sender, EventArgs e)
    {
        // The go-to-page box lives in the grid's bottom pager row, so this lookup needs that row
        // to exist.
        TextBox txtGoPage = (TextBox)GridView1.BottomPagerRow.FindControl("txtGoPage");



        int page;
        // Input is 1-based: typing 3 sets PageIndex 2; non-integers, zero and negatives are
        // refused with an alert.
        if (!int.TryParse(txtGoPage.Text, out page) || page < 1)
        {
            Response.Write("<script>alert('请输入正确的页码!  ')</script>");
            return;
        }
        GridView1.PageIndex = page - 1;
        brivalin.sql.AdoSql ss = new brivalin.sql.AdoSql();
        System.Data.DataTable dt = ss.readservicedaoqi(txtDate1.SelectedDate);
        GridView1.DataSource = dt;
        GridView1.DataBind();
    }
    protected void Button3_Click1(object sender, EventArgs e)
    {
        brivalin.sql.AdoSql ss = new brivalin.sql.AdoSql();
        System.Data.DataTable dt = ss.readservicedaoqi(txtDate1.SelectedDate);
        GridView1.DataSource = dt;
        GridView1.DataBind();
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("manager.aspx");
    }
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
       
    }
}
