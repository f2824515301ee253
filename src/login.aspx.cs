using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using brivalin.sql;

public partial class admin_login : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Session["Useradmin"] = null;
    }
    protected void LoginCmd_Click(object sender, EventArgs e)
    {
        if (ProcessSqlStr(UserNameStr.Text) == false)
        {
            Response.Write("<script>alert('超级用户名存在非法输入！')</script>");
            UserNameStr.Focus();
            return;

        }
        if (ProcessSqlStr(PassWordStr.Text) == false)
        {
            Response.Write("<script>alert('超级用户密码存在非法输入！')</script>");
            PassWordStr.Focus();
            return;

        }
        //用Session中的验证码做判断
        if (Session["CheckCode"] != null && Session["CheckCode"].ToString().ToLower() == TextBox1.Text.ToLower())
        {
            try
            {
                AdoSql customer = new AdoSql();
                DataTable dt = customer.adminlogin(UserNameStr.Text, PassWordStr.Text);
                if (dt.Rows.Count == 1)
                {
                    Session["Useradmin"] = UserNameStr.Text.ToLower();
                    Response.Redirect("manager.aspx");
                }
                else
                {
                    Response.Redirect("login.aspx");
                }
            }
            catch
            {
                Response.Write("<script>alert('  怎么错误了!请重新输入!  ')</script>");
            }
        }
        else
            Response.Redirect("login.aspx");
    }
    private bool ProcessSqlStr(string Str)
    {
        //功能：处理单引号及SQL转为非法字符....。分隔符用¦   
        bool ReturnValue = true;
        try
        {
            if (Str.Trim() != "")
            {
                string SqlStr = "'¦or ¦and ¦exec ¦insert ¦select ¦delete ¦update ¦count ¦*¦chr ¦mid ¦master ¦truncate ¦char ¦declare";//黑名词定义   
                string[] SqlStrArray = SqlStr.Split('¦');
                foreach (string cmd in SqlStrArray)
                {
                    if (Str.ToLower().IndexOf(cmd) >= 0)
                    {
                        ReturnValue = false;
                        break;
                    }
                }
            }
        }
        catch
        {
            ReturnValue = false;
        }
        return ReturnValue;

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Session["Useradmin"] = null;
        Response.Write("<script>window.close()</script>");

    }
}
