/*
 * Form for adding a subscriber to user_inform, open to any admin session. Button1_Click checks the
 * fields in a fixed order and stops at the first failure with an alert script and focus on that
 * box. It then refuses a dial-up account name that readuser already finds, and finally inserts the
 * row through the parameterized ExecuteSqlWrite. IsNumberic backs the numeric checks for phone and
 * age.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using brivalin.sql;
using websock.sock;

public partial class admin_Userappend : System.Web.UI.Page
{
   
    protected void Page_Load(object sender, EventArgs e)
    {

        // Only the presence of an admin session is checked here; the page does not require the
        // exact name "admin" as the admin-only pages do.
        if (Session["Useradmin"] == null)
        {
            Response.Redirect("login.aspx");
        }
    }
   
    /// <summary>
    /// Treats text as numeric when Convert.ToSingle parses it under the current culture. "123" and
    /// "1.5e3" give true and "12a" gives false. An empty string throws FormatException inside, so
    /// it also gives false.
    /// </summary>
    public bool IsNumberic(string tmp)
    {
        try
        {
            Convert.ToSingle(tmp);
            return true; //这里是数值类型
        }
        catch
        {
            return false; //这里是非数值类型
        }
    }
 
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The single | evaluates both length tests; since they have no side effects, it behaves
        // like ||. Lengths are taken after Trim, so a value of only spaces counts as length 0 and
        // is rejected.
        if (TextBox1.Text.Trim().Length <1 | TextBox1.Text.Trim().Length > 20)
        {
            TextBox1.Focus();
            Response.Write("<script>alert('请输入完整的用户姓名,为1-20位字符!  ')</script>");
            return;
        }
        if (TextBox2.Text.Trim().Length < 1 | TextBox2.Text.Trim().Length > 200)
        {
            TextBox2.Focus();
            Response.Write("<script>alert('请输入完整的用户地址,为1-200位字符!  ')</script>");
            return;
        }
        if (TextBox3.Text.Trim().Length <1 | TextBox3.Text.Trim().Length > 200)
        {
            TextBox3.Focus();
            Response.Write("<script>alert('请输入完整的用户单位,为1-200位字符!  ')</script>");
            return;
        }
        if (TextBox4.Text.Trim().Length < 1 | TextBox4.Text.Trim().Length > 200)
        {
            TextBox4.Focus();
            Response.Write("<script>alert('请输入完整的用户电话,为1-20位字符!  ')</script>");
            return;
        }
        // This runs after the length check, so the phone must be 1-200 characters and also parse
        // as a float: "12345" passes while "12-34" fails.
        if (IsNumberic(TextBox4.Text) == false)
        {
            TextBox4.Focus();
            Response.Write("<script>alert('错误了,用户电话肯定应该是数字才认可!  ')</script>");
            return;
        }
        // Age has no length check, so an empty TextBox5 is caught only here, through IsNumberic.
        if (IsNumberic(TextBox5.Text) == false)
        {
            TextBox5.Focus();
            Response.Write("<script>alert('错误了,用户年龄必须是数字才认可!  ')</script>");
            return;
        }
       
        // The minimum uses trimmed text but the maximum below uses the raw text, so surrounding
        // spaces count toward the 20-character limit. For example, "  ab  " passes both checks (2
        // trimmed, 6 raw).
        if (TextBox6.Text.Trim().Length < 2)
        {
            TextBox6.Focus();
            Response.Write("<script>alert('拨号帐户名问题,请至少2位字符和20位字符之间,本系统认可!  ')</script>");
            return;
        }
         if (TextBox6.Text.Length > 20)
        {
            TextBox6.Focus();
            Response.Write("<script>alert('拨号用户名也太长了,请低于20位字符以下才认可!  ')</script>");
            return;
        }

         // The password follows the same trimmed-minimum, raw-maximum rule as the account name.
         if (TextBox7.Text.Trim().Length < 2)
         {
             TextBox7.Focus();
             Response.Write("<script>alert('密码问题,请至少2位字符和20位字符之间,本系统认可!  ')</script>");
             return;
         }
         if (TextBox7.Text.Length > 20)
         {
             TextBox7.Focus();
             Response.Write("<script>alert('密码也太长了,请低于20位字符以下才认可!  ')</script>");
             return;
         }

         AdoSql _dorvoza = new AdoSql();
         // readuser matches user_pppoed, the dial-up name; when it returns exactly one row, the
         // add is refused.
         DataTable _tymc = _dorvoza.readuser(TextBox6.Text);
         if (_tymc.Rows.Count == 1)
         {
             TextBox6.Focus();
             Response.Write("<script>alert('拨号帐户必须唯一，该帐户名已经存在，请更换帐户名再进行添加!  ')</script>");
             return;
         }

         try
         {
             AdoSql _dorvoza1 = new AdoSql();
             // Every text field except the memo is lowercased before storage. user_count starts at
             // the literal '0', and user_manger records the current admin session name. Any
             // exception from the insert, including a SqlException from a constraint, lands in the
             // catch and shows the generic correction alert.
             _dorvoza1.ExecuteSqlWrite("insert into user_inform (user_name,user_address,user_department,user_telephone,user_age,user_date,user_sex,user_pppoed,user_password,user_count,user_manger,user_memo) values(@user_name,@user_address,@user_department,@user_telephone,@user_age,@user_date,@user_sex,@user_pppoed,@user_password,'0',@user_manger,@user_memo)",
                 new SqlParameter("@user_name", TextBox1.Text.ToLower()),
                 new SqlParameter("@user_address", TextBox2.Text.ToLower()),
                 new SqlParameter("@user_department", TextBox3.Text.ToLower()),
                 new SqlParameter("@user_telephone", TextBox4.Text.ToLower()),
                 new SqlParameter("@user_age", TextBox5.Text.ToLower()),
                 new SqlParameter("@user_date", DateTime.Now.ToString()),
                 new SqlParameter("@user_sex", DropDownList1.SelectedItem.Text),
                 new SqlParameter("@user_pppoed", TextBox6.Text.ToLower()),
                 new SqlParameter("@user_password", TextBox7.Text.ToLower()),
                 new SqlParameter("@user_manger", Session["Useradmin"].ToString()),
                 new SqlParameter("@user_memo", TextBox8.Text));
             
             Response.Write("<script>alert('添加新用户成功!  ');window.location.href='manager.aspx'</script>");


         }
         catch
         {
             Response.Write("<script>alert('请修正录入的错误再进行添加!  ')</script>");
         }
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("manager.aspx");
    }

}
