using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using brivalin.sql;

public partial class admin_nasmanager : System.Web.UI.Page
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
        if (!Page.IsPostBack)
        {
            AdoSql customer = new AdoSql();
            DataTable dt = customer.readnas();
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
        if (e.CommandName == "DelCmd")
        {
            try
            {
                int eid = Convert.ToInt32(e.CommandArgument);
                AdoSql meetel = new AdoSql();
                meetel.ExecuteSqlWrite("delete from nas where id=" + eid);
                Response.Write("<script>alert('该NAS地址接入许可删除成功!  ');window.location.href='nasmanager.aspx'</script>");
            }
            catch
            {
                Response.Write("<script>alert('该NAS地址接入许可删除失败!  ')</script>");
            }
        }

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("nasadd.aspx");
    }
}
