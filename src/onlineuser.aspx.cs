/*
 * Shows online users to any logged-in administrator and sends remote commands over UDP through
 * MySocket. A row's delonline or guanggao command puts that row's user name between the delimiters
 * with its own numeric code. Button2 sends a different code with a fixed argument. After each
 * send, an alert script reloads the page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using websock.sock;
using brivalin.sql;
using System.Data;

public partial class admin_onlineuser : System.Web.UI.Page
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
            AdoSql sqld = new AdoSql();
            DataTable dt = sqld.readonline();
            GridView1.DataSource = dt;
            GridView1.DataBind();//绑定数据集       
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("manager.aspx");  
    }
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {

        // Page_Load binds only on the first request, so a page change needs a fresh readonline
        // result to rebind.
        GridView1.PageIndex = e.NewPageIndex;
        AdoSql sqld = new AdoSql();
        DataTable dt = sqld.readonline();
        GridView1.DataSource = dt;
        GridView1.DataBind();//绑定数据集
    }
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // The command argument is the user name; other command names do nothing.
        string username = Convert.ToString(e.CommandArgument);
        if (e.CommandName == "delonline")
        {
            MySocket theMysock = new MySocket();
            theMysock.Socksendudp("·40967‖" + username + "‖·");
            Response.Write("<script>alert('远程离线命令发出！  ');window.location.href='onlineuser.aspx'</script>");
        }
        else if (e.CommandName == "guanggao")
        {
            MySocket theMysock = new MySocket();
            theMysock.Socksendudp("·40980‖" + username + "‖·");
            Response.Write("<script>alert('单个公告命令发出！  ');window.location.href='onlineuser.aspx'</script>");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        MySocket theMysock = new MySocket();
        theMysock.Socksendudp("·40968‖all-dorvoza-cxz‖·");
        Response.Write("<script>alert('远程离线命令发出！  ');window.location.href='onlineuser.aspx'</script>");
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        // Redirecting to itself makes a new GET request, so Page_Load rebinds the current online
        // list.
        Response.Redirect("onlineuser.aspx");  
    }
    protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
}
