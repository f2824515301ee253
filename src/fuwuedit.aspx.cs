/*
 * Lets a signed-in user change the password of their service account in user_pppoe, identified by
 * the name shown in Label1. It then notifies a local listener over UDP through MySocket, with the
 * user name placed between fixed markers.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using brivalin.sql;
using websock.sock;
public partial class fuwuedit : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Redirect ends the response when the session is missing, so Label1 is never filled from a
        // null session.
        if (Session["UserSession"] == null)
        {
            Response.Redirect("index.aspx");
        }
        if (!IsPostBack)
        {
            // Set only on first load; on postbacks the Label keeps the value through view state,
            // and Button2_Click uses it as the account key.
            Label1.Text = Session["UserSession"].ToString();
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Mismatch is tested before emptiness, so two empty boxes pass this check and are caught
        // by the next one.
        if (TextBox1.Text != TextBox2.Text)
        {
            TextBox2.Focus();
            Response.Write("<script>alert('两次密码输入不一样,请更正！')</script>");
            return;
        }
        if (TextBox1.Text == "")
        {
            Response.Write("<script>alert('密码不能为空，请输入2次密码！')</script>");
            return;
        }
        AdoSql _dorvoza = new AdoSql();
        // The password is lowercased before storage. The UDP message goes out only after the
        // update returns; if the update throws, no message is sent.
        _dorvoza.ExecuteSqlWrite("update  user_pppoe set user_password=@password where user_name=@username",
            new SqlParameter("@password", TextBox1.Text.ToLower()),
            new SqlParameter("@username", Label1.Text));
        websock.sock.MySocket _sock = new websock.sock.MySocket();
        _sock.Socksendudp("·40967‖" + Label1.Text + "‖·");
        Response.Write("<script>alert('用户密码修改成功！  ');window.location.href='index.aspx'</script>");
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        Response.Write("<script>window.close()</script>");
    }
    
}
