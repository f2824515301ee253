using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using brivalin.sql;

public partial class admin_nasadd : System.Web.UI.Page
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
}
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("nasmanager.aspx");
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (TextBox1.Text=="")
        {
            TextBox1.Focus();
            return;
        }
        if (TextBox2.Text == "")
        {
            TextBox2.Focus();
            return;
        }

        try
        {
            AdoSql zhangtel = new AdoSql();
            zhangtel.ExecuteSqlWrite("insert into nas (ipaddress,address) values('" + TextBox1.Text.Replace("'", "''") + "','" + TextBox2.Text.Replace("'", "''") + "')");
            Response.Write("<script>alert('许可NAS接入,添加成功!  ');window.location.href='nasmanager.aspx'</script>");
        }
        catch
        {
            Response.Write("<script>alert('许可NAS接入,添加失败!    ')</script>");
        }
    }
    }
