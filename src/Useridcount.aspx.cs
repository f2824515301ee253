using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using brivalin.sql;

public partial class admin_Useridcount : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Useradmin"] == null)
        {
            Response.Redirect("login.aspx");
        }
        
        }
    protected void Button1_Click(object sender, EventArgs e)
    {

        if (TextBox8.Text.Trim().Length < 1)
        {
            Response.Write("<script>alert('对不起，请输入充值金额后再进行充值!  ')</script>");
            TextBox8.Focus();
            return;
        }
        if (IsNumberic(TextBox8.Text) == false)
        {
            Response.Write("<script>alert('对不起，该项是数字录入,请输入正确充值金额!  ')</script>");
            TextBox8.Focus();
            return;

        }
        AdoSql zhongtel = new AdoSql();
        DataTable zhongdt = zhongtel.readuserid(int.Parse(Request.QueryString["id"].ToString()));
        string userpppoe = zhongdt.Rows[0]["user_pppoed"].ToString();
        double  usercount ;
        if (zhongdt.Rows[0]["user_count"].ToString()=="")
        {
            usercount=0;
        }
        else
        {
            usercount =Convert.ToDouble(zhongdt.Rows[0]["user_count"].ToString());
        }
        usercount=usercount+Convert.ToDouble(TextBox8.Text);
        //更新账目
        AdoSql tel = new AdoSql();
        tel.ExecuteSqlWrite("update user_inform set user_count='" + usercount.ToString() + "' where id='" + int.Parse(Request.QueryString["id"].ToString()) + "'");
        //写入充值流水
        AdoSql zellogtel = new AdoSql();
        zellogtel.ExecuteSqlWrite("insert user_countlog (username,indate,manager,count) values('" + userpppoe.Replace("'", "''") + "','" + System.DateTime.Now + "','" +Session["Useradmin"].ToString().Replace("'", "''") + "','" +TextBox8.Text.Replace("'", "''") + "')");

        TextBox8.Text = "";
        Response.Write("<script>alert('进行充值成功！  ');window.location.href='Usermanager.aspx'</script>");
        
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Write("<script>window.location.href='Usermanager.aspx'</script>");
    }
    public   bool   IsNumberic(string   tmp)   
    {   
    try   
    {   
    Convert.ToSingle(tmp);   
    return   true;   
    }   
    catch   
    {   
     return   false;   
    }   
    }   
}
