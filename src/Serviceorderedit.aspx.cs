using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using brivalin.sql;
using websock.sock;

public partial class admin_Serviceorderedit : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Useradmin"] == null)
        {
            Response.Redirect("login.aspx");
        }
        if (!Page.IsPostBack)
        {
            AdoSql meetel = new AdoSql();
            DataTable meetdt = meetel.readrate();
            int i;
            for (i = 0; i < meetdt.Rows.Count; i++)
            {
                DropDownList1.Items.Add(meetdt.Rows[i]["daikuan"].ToString());
            }
            AdoSql tel = new AdoSql();
            DataTable dt = tel.readserviceid(int.Parse(Request.QueryString["id"].ToString()));
            if (dt.Rows.Count == 1)
            {
                TextBox1.Text = dt.Rows[0]["user_name"].ToString();
                TextBox2.Text = dt.Rows[0]["user_begindate"].ToString();
                TextBox5.Text = dt.Rows[0]["user_enddate"].ToString();
                DropDownList2.SelectedValue = dt.Rows[0]["Mac"].ToString();//绑定mac
                //绑定带宽
                DropDownList1.SelectedValue = dt.Rows[0]["Rate"].ToString();
                if (DropDownList1.SelectedValue == "固定地址")
                {
                    ipaddress.Visible = true;
                    ipaddress.Text = dt.Rows[0]["userother"].ToString();
                }
                else//非固定地址那么清空
                {
                    ipaddress.Text = "";
                }
                TextBox6.Text = dt.Rows[0]["UserMac"].ToString();//网卡mac地址
            }
        }
}
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (Isdatetime(TextBox5.Text) == false )
        {
            Response.Write("<script>alert('请输入正确的时间格式!  ')</script>");
            TextBox5.Focus();
            return;
        }
        if (Isdatetime(TextBox2.Text) == false)
        {
            Response.Write("<script>alert('请输入正确的时间格式!  ')</script>");
            TextBox2.Focus();
            return;
        }

        try
        {
            //判断mac地址是否启用
            if (DropDownList2.SelectedValue == "0")
            {
                TextBox6.Text = "";//mac地址清空
            }
            AdoSql tel = new AdoSql();
            
            tel.ExecuteSqlWrite("update user_pppoe set user_begindate='" + TextBox2.Text.Replace("'", "''") + "',user_enddate='" + TextBox5.Text.Replace("'", "''") + "',Mac='" + DropDownList2.SelectedValue.Replace("'", "''") + "',UserMac='"+TextBox6.Text.Replace("'", "''")+"',Rate='" + DropDownList1.SelectedValue.Replace("'", "''") + "',userother='" + ipaddress.Text.Replace("'", "''") + "' where id=" + int.Parse(Request.QueryString["id"].ToString()));
            MySocket delsocket = new MySocket();
            delsocket.Socksendudp("·40979‖www.netservice.example‖·");
            Response.Write("<script>alert('更新用户服务订单成功!  ');window.location.href='serviceorder.aspx'</script>");
        }
        catch
        {
            Response.Write("<script>alert('更新用户服务订单失败!  ')</script>");
        }
    }

    //判断数据是否正确的日期
    public bool   Isdatetime(string   tmp)
    {
        try
        {
            Convert.ToDateTime(tmp);
            return true;
        }
        catch
        {
            return false;
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("serviceorder.aspx");
    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (DropDownList1.SelectedValue == "固定地址")
        {
            ipaddress.Visible = true;
        }
        else//非固定地址那么清空
        {
            ipaddress.Visible = false;
            ipaddress.Text = "";
        }
    }
    }
