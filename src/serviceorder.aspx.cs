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

public partial class admin_serviceorder : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Useradmin"] == null)
        {
            Response.Redirect("login.aspx");
        }
        if (!Page.IsPostBack)
        {
            AdoSql tel = new AdoSql();
            DataTable dt = tel.readallservice();
            GridView1.DataSource = dt;
            GridView1.DataBind();
        }
        }
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "DelCmd")
        {
            int eid = Convert.ToInt32(e.CommandArgument);
            MySocket delsocket = new MySocket();
            delsocket.Socksendudp("·40978‖" + eid + "‖·");

            AdoSql tel = new AdoSql();
            tel.ExecuteSqlWrite("delete from user_pppoe where id=" + eid);
            Response.Write("<script>alert('删除用户服务订单成功！  ');window.location.href='serviceorder.aspx'</script>");
        }
        

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("manager.aspx");
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("Serviceappend.aspx");
    }
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridView1.PageIndex = e.NewPageIndex;
        AdoSql tel = new AdoSql();
        DataTable dt = tel.readallservice();
        GridView1.DataSource = dt;
        GridView1.DataBind();
    }
    protected void Turn_Click(object sender, EventArgs e)
    {
        int page;
        if (!int.TryParse(((TextBox)GridView1.BottomPagerRow.FindControl("txtGoPage")).Text, out page) || page < 1)
        {
            Response.Write("<script>alert('请输入正确的页码!  ')</script>");
            return;
        }
        GridView1.PageIndex = page - 1;
        AdoSql tel = new AdoSql();
        DataTable dt = tel.readallservice();
        GridView1.DataSource = dt;
        GridView1.DataBind();
    }
    protected void Button2_Click1(object sender, EventArgs e)
    {
        if (TextBox1.Text.Trim() == "")
        {
            TextBox1.Focus();
            return;
        }

        Response.Redirect("Serviceuserorder.aspx?pppoename=" + TextBox1.Text.ToLower());
    }
    protected void delbutton_Click(object sender, EventArgs e)
    {
        //过期时间
        AdoSql tel = new AdoSql();
        tel.ExecuteSqlWrite("delete from user_pppoe where (user_enddate<='" + System.DateTime.Now.AddMinutes(-5) + "') and (user_Stat!='在线')");
        MySocket delsocket = new MySocket();
        delsocket.Socksendudp("·40979‖www.netservice.example‖·");
        Response.Write("<script>alert('删除过期服务订单成功！  ');window.location.href='serviceorder.aspx'</script>");
    }
}
