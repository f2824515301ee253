/*
 * Lets the super administrator add an administrator account. Page_Load admits only a session whose
 * Useradmin value is "admin". Button1_Click checks the name and password lengths, then inserts an
 * admin row with the level chosen in DropDownList1. Button2_Click returns to the manager page, and
 * results are shown through alert scripts written into the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using brivalin.sql;


public partial class admin_Adminappend : System.Web.UI.Page
{
    
        protected void Page_Load(object sender, EventArgs e)
        {
           // Without a login the visitor goes to the login page; a logged-in user other than admin
           // is sent to the manager page.
           if (Session["Useradmin"]==null)
           {
             Response.Redirect("login.aspx");
             return;
           }
           if (Session["Useradmin"].ToString()!="admin")
           {
               Response.Redirect("manager.aspx");
               return;
           }
        }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Name and password must each be 1 to 20 characters after trimming, but the insert stores
        // the untrimmed text.
        if (TextBox1.Text.Trim().Length<1|TextBox1.Text.Trim().Length>20)
        {
            TextBox1.Focus();
            Response.Write("<script>alert('请输入1-20位的普通管理员名!  ')</script>");
            return;
        }
        if (TextBox2.Text.Trim().Length < 1 || TextBox2.Text.Trim().Length > 20)
        {
            TextBox2.Focus();
            Response.Write("<script>alert('请输入1-20位的普通管理员密码!  ')</script>");
            return;
        }
        try
        {
            AdoSql sql = new AdoSql();
            // Single quotes are doubled so each value stays inside its quoted SQL literal.
            sql.ExecuteSqlWrite("insert into admin (user_name,user_password,user_level) values('" + TextBox1.Text.Replace("'", "''") + "','" + TextBox2.Text.Replace("'", "''") + "','" + DropDownList1.SelectedValue.Replace("'", "''") + "')");
            // On success the script reloads the page, which empties the form.
            Response.Write("<script>alert('管理员添加成功!  ');window.location.href='Adminappend.aspx'</script>");
        }
        catch 
        {
            Response.Write("<script>alert('管理员添加失败!  ')</script>");
            
        }
        
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("manager.aspx");
        
    }
}
