/*
 * Admin-only read-only view that binds readdatacontrol rows to a grid; editing happens on
 * datecontrolupdate.aspx, which returns here after saving. A session without Useradmin goes to
 * login.aspx, and other users go to manager.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_datecontrol : System.Web.UI.Page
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
        if (!IsPostBack)
        {
            brivalin.sql.AdoSql ss = new brivalin.sql.AdoSql();
            // The grid is bound only on the first GET; on postbacks it keeps its rows from view
            // state.
            System.Data.DataTable dt = ss.readdatacontrol ();
            GridView1.DataSource = dt;
            GridView1.DataBind();
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("manager.aspx");
    }
}
