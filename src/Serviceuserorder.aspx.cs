using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using websock.sock;
using brivalin.sql;

public partial class admin_Serviceuserorder : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Useradmin"] == null)
        {
            Response.Redirect("login.aspx");
        }
        if (!Page.IsPostBack)
        {
            AdoSql metel = new AdoSql();
            DataTable meet = metel.readservice(Request.QueryString["pppoename"].ToString());
            GridView1.DataSource = meet;
            GridView1.DataBind();
        }
}
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("serviceorder.aspx");
    }
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int eid = Convert.ToInt32(e.CommandArgument);
        if (e.CommandName == "DelCmd")
        {
            MySocket delsocket = new MySocket();
            delsocket.Socksendudp("·40978‖" + eid + "‖·");
            
            AdoSql tel = new AdoSql();
            tel.ExecuteSqlWrite("delete from user_pppoe where id=" + eid);
            Response.Write("<script>alert('删除用户服务订单成功！  ');window.location.href='serviceorder.aspx'</script>");

        }
    }
    }
