/*
 * Shows the signed-in user's operation log from the log table in a paged grid, newest first.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using brivalin.sql;
using websock.sock;


public partial class userreport : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The block runs on first load or whenever the session is gone. With a session it binds
        // the log; without one it redirects, so a postback after the session expires still leads
        // to Default.aspx.
        if (!IsPostBack || Session["UserSession"] == null)
        {
            if (Session["UserSession"] != null)
            {
                AdoSql _dorvoza = new AdoSql();
                DataTable _dtable = _dorvoza.readlog(Session["UserSession"].ToString());
                GridView1.DataSource = _dtable;
                GridView1.DataBind();
            }
            else
            {
                Response.Redirect("Default.aspx");
            }
            
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("main.aspx");
    }
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Paging queries again because the data source is not kept between requests. This handler
        // expects the session to still be present.
        GridView1.PageIndex = e.NewPageIndex;
        AdoSql _dorvoza = new AdoSql();
        DataTable _dtable = _dorvoza.readlog(Session["UserSession"].ToString());
        GridView1.DataSource = _dtable;
        GridView1.DataBind();
    }
    protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
}
