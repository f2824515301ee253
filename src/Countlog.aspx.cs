/*
 * Admin-only page that lists recharge log entries for a date range and one operator, and lets the
 * admin delete entries. Page_Load checks the session and, on first load, fills the operator list
 * from the admin table and binds the grid. Paging and the query button rebind by running the same
 * readcountlogdate query with the current dates and selected operator.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using eWorld.UI;
using brivalin.sql;
using websock.sock;

public partial class admin_Countlog : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
         // Only a session value exactly equal to "admin" may stay. Response.Redirect(url) ends the
         // response, so the code below never runs for anyone else.
         if (Session["Useradmin"] == null)
         {
             Response.Redirect("login.aspx");
         }
         else
         {
             if (Session["Useradmin"].ToString() != "admin")
             {
                 Response.Redirect("manager.aspx");
             }
         }
         if (!IsPostBack)
         {
             AdoSql _dorvoza = new AdoSql();
             System.Data.DataTable _dtable = _dorvoza.readadminall();
             for (int i = 0; i < _dtable.Rows.Count; i++)
             {
                 // Items keep the admin table's order, so on first load the first admin is the
                 // selected operator used by the query below.
                 DropDownList1.Items.Add(_dtable.Rows[i]["user_name"].ToString());
             }
             AdoSql _td = new AdoSql();
             DataTable _logtable = _td.readcountlogdate(txtDate1.SelectedDate, txtDate2.SelectedDate, this.DropDownList1.Text);
             GridView1.DataSource = _logtable;
             GridView1.DataBind();
         }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("manager.aspx");
    }
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "DelCmd")
        {
            int ID = Convert.ToInt32(e.CommandArgument);
            AdoSql _dorvoza = new AdoSql();
            // CommandArgument must convert to an integer id, or Convert.ToInt32 throws. The grid
            // is not rebound here: the alert script reloads Countlog.aspx as a fresh request, and
            // that request's first-load path rebinds it.
            _dorvoza.ExecuteSqlWrite("delete from user_countlog where id=" + ID);
            Response.Write("<script>alert('充值记录删除成功！  ');window.location.href='Countlog.aspx'</script>");
        }
    }
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The grid's data source is not kept between requests, so the page must query again before
        // DataBind.
        GridView1.PageIndex = e.NewPageIndex;
        AdoSql _dorvoza = new AdoSql();
        DataTable _logtable = _dorvoza.readcountlogdate(txtDate1.SelectedDate, txtDate2.SelectedDate, this.DropDownList1.Text);
        GridView1.DataSource = _logtable;
        GridView1.DataBind();
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        AdoSql _dorvoza = new AdoSql();
        DataTable _logtable = _dorvoza.readcountlogdate(txtDate1.SelectedDate, txtDate2.SelectedDate,this.DropDownList1.Text);
        GridView1.DataSource = _logtable;
        GridView1.DataBind();
    }
}
