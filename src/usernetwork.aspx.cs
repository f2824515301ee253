using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using brivalin.sql;



public partial class admin_usernetwork : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Useradmin"] == null)
        {
            Response.Redirect("login.aspx");
            return;
        }
        if (!Page.IsPostBack)
        {
            if (Request.QueryString["user_pppoed"] == null)
            {
                Response.Redirect("login.aspx");
                return;
            }


            AdoSql zhangtel = new AdoSql();
            DataTable zhangdt = zhangtel.readlog(Request.QueryString["user_pppoed"].ToString());
            GridView1.DataSource = zhangdt;
            GridView1.DataBind();

        }
        }
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("Usermanager.aspx");
    }
    private string getusername()
    {
        if (Request.QueryString["user_pppoed"] != null)
        {
            return Request.QueryString["user_pppoed"].ToString();

        }
        else
        {
            Response.Redirect("login.aspx");
            return "";
        }
    }
    protected void GridView1_RowCommand1(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "DelCmd")
        {
            int eid = Convert.ToInt32(e.CommandArgument);
            AdoSql zhongtel = new AdoSql();
            zhongtel.ExecuteSqlWrite("delete from log where (log_id=" + eid + ")and(log_endtime<>'???')");
            //重新绑定数据(根据登陆进来的用户进行填充)
            AdoSql customer = new AdoSql();
            DataTable dt = customer.readlog(Request.QueryString["user_pppoed"].ToString());
            GridView1.DataSource = dt;
            GridView1.DataBind();
            Response.Write("<script>alert('该用户上网日志删除成功！  ');</script>");
        }
        }
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridView1.PageIndex = e.NewPageIndex;
        AdoSql customer = new AdoSql();
        DataTable dt = customer.readlog(Request.QueryString["user_pppoed"].ToString());
        GridView1.DataSource = dt;
        GridView1.DataBind();
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        //删除当前用户所有上网日志记录（除无流量用户离线标记外）
        AdoSql metel = new AdoSql();
        metel.ExecuteSqlWrite("delete from log where (log_user='" + Request.QueryString["user_pppoed"].ToString().Replace("'", "''") + "')and(session_time<>'???')");
        //重新绑定数据(根据当前用户进行填充)
        AdoSql customer = new AdoSql();
        DataTable dt = customer.readlog(Request.QueryString["user_pppoed"].ToString());
        GridView1.DataSource = dt;
        GridView1.DataBind();

    }
    protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    }
