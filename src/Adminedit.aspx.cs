using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using brivalin.sql;

public partial class admin_Adminedit : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //先判断管理员身份
        if (Session["Useradmin"] == null)
        {
            Response.Redirect("login.aspx");
        }
        if (Session["Useradmin"].ToString() != "admin")
        {
            Response.Redirect("manager.aspx");
        }
        if (!Page.IsPostBack)
        {
            AdoSql tel = new AdoSql();
            DataTable dt = tel.readadminid(int.Parse(Request.QueryString["id"].ToString()));
            if (dt.Rows.Count == 1)
            {
                TextBox1.Text = dt.Rows[0]["user_name"].ToString();
                TextBox2.Text = dt.Rows[0]["user_password"].ToString();
            }
        }

        }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (this.TextBox1.Text.Trim().Length < 1 | TextBox1.Text.Trim().Length > 20)
        {
            TextBox1.Focus();
            Response.Write("<script>alert('请输入1-20位的普通管理员名!  ')</script>");
            return;
        }
        if (this.TextBox2.Text.Trim().Length < 1 | TextBox2.Text.Trim().Length > 20)
        {
            TextBox2.Focus();
            Response.Write("<script>alert('请输入1-20位的普通管理员密码!  ')</script>");
            return;
        }
        try
        {
            AdoSql tel = new AdoSql();
            tel.ExecuteSqlWrite("update admin set user_password='" + TextBox2.Text.Replace("'", "''") + "' where id=" + int.Parse(Request.QueryString["id"].ToString()));
            Response.Write("<script>alert('超管用户修改成功!  ');window.location.href='Adminmanger.aspx'</script>");
        }
        catch
        {
            Response.Write("<script>alert('超管用户修改失败!  ')</script>");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("Adminmanger.aspx");
    }
    }
