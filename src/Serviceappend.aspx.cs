/*
 * Creates a service order for an account and pays for it from the account's stored balance. On
 * first load Page_Load chains three lookups: rates fill DropDownList1, products for the selected
 * rate fill DropDownList3, and the selected product's day count and price fill TextBox2 and
 * TextBox4. The two SelectedIndexChanged handlers repeat the later steps when a list changes.
 * Button1_Click validates, computes the service period, inserts into user_pppoe, deducts the price
 * in user_inform and sends a UDP message.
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
using websock.sock;
using System.Data;

public partial class admin_Serviceappend : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Useradmin"] == null)
        {
            Response.Redirect("login.aspx");
            return;
        }
        if (!this.IsPostBack)
        {
            AdoSql sql = new AdoSql();
            DataTable dt = sql.readrate();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DropDownList1.Items.Add(dt.Rows[i]["daikuan"].ToString());
            }
            AdoSql sqlp = new AdoSql();

            // DropDownList1.Text is the selected value, which on first load is the first rate
            // added, so the product list matches it.
            DataTable dtp = sqlp.readproductname(DropDownList1.Text);
            for (int j = 0; j < dtp.Rows.Count; j++)
            {
                DropDownList3.Items.Add(dtp.Rows[j]["product_name"].ToString());

            }
            AdoSql sqlcv = new AdoSql();
            DataTable dtcv = sqlcv.readtimejiage(DropDownList3.Text);
            // Days and price are filled only when exactly one product row matches the name.
            if (dtcv.Rows.Count == 1)
            {
                TextBox2.Text = dtcv.Rows[0]["product_time"].ToString();
                TextBox4.Text = dtcv.Rows[0]["product_count"].ToString();

            }
            TextBox5.Text = System.DateTime.Now.ToString();//默认日期设定方式

        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string ctime = "";
        if (TextBox1.Text.Trim().Length < 2 || TextBox1.Text.Trim().Length > 20)
        {
            Response.Write("<script>alert('帐号名录入错误,是2-20位的帐户名!  ')</script>");
            return;
        }
        // TextBox4 holds the price to charge; IsNumberic only checks that it parses, and the
        // comparison then rejects negative amounts.
        if (!IsNumberic(TextBox4.Text) || Convert.ToDouble(TextBox4.Text) < 0)
        {
            Response.Write("<script>alert('对不起，请输入正确充值金额!  ')</script>");
            TextBox4.Focus();
            return;

        }
        AdoSql sqld = new AdoSql();
        DataTable dtd = sqld.readuser(TextBox1.Text);
        string password;
        double count;
        // Exactly one account row is required. Its password is copied into the order, and its
        // balance must cover the price: a balance of 100 with a price of 30 passes and later
        // leaves 70.
        if (dtd.Rows.Count == 1)
        {
            password = dtd.Rows[0]["user_password"].ToString();
            count = Convert.ToDouble(dtd.Rows[0]["user_count"].ToString());
            if (count<Convert.ToDouble(TextBox4.Text))
            {               
                Response.Write("<script>alert('对不起，该帐户现存金额不足,需要充值！')</script>");
                return;
            }

        }
        else
        {
            Response.Write("<script>alert('对不起，不存在该帐户,请更正!  ')</script>");
            return;
        }
        AdoSql sqla = new AdoSql();
        DataTable dtservice = sqla.readservice(TextBox1.Text);
        // When the account already has orders, the end date of the last returned row decides the
        // start. If that period has ended, the new one starts now; if it is still running, the new
        // one starts where it ends, so periods follow on. This replaces any start date typed into
        // TextBox5.
        if (dtservice.Rows.Count>=1)
        {
            ctime = dtservice.Rows[dtservice.Rows.Count - 1]["user_enddate"].ToString();
            if (Convert.ToDateTime(ctime)<=System.DateTime.Now)
            {
                TextBox5.Text = System.DateTime.Now.ToString();
            }
            else
            {
                TextBox5.Text = ctime;
            }
        }
        if (!Isdatetime(TextBox5.Text))
        {
            Response.Write("<script>alert('对不起，请输入正确时间格式!  ')</script>");
            TextBox5.Focus();
            return;
        }
         DateTime begindate =Convert.ToDateTime(TextBox5.Text);
         short days;
         // Days must parse as a short; a start at noon plus 30 days gives an end 30 days later at
         // noon.
         if (!short.TryParse(TextBox2.Text, out days))
         {
             Response.Write("<script>alert('对不起，请输入正确的天数!  ')</script>");
             TextBox2.Focus();
             return;
         }
         DateTime enddate = begindate.AddDays(days);
        AdoSql sql = new AdoSql ();
        // The order is stored with a fixed offline status, the chosen rate and the DropDownList2
        // value, plus the operator from the session and the current time.
        sql.ExecuteSqlWrite("insert user_pppoe (user_name,user_password,user_begindate,user_enddate,Rate,user_Stat,count,Mac,order_manager,order_time) values('" + TextBox1.Text.Replace("'", "''") + "','" + password.Replace("'", "''") + "','" + begindate + "','" + enddate + "','" + DropDownList1.Text.Replace("'", "''") + "','离线','" + TextBox4.Text + "','" + DropDownList2.SelectedValue.Replace("'", "''") + "','" + Session["Useradmin"].ToString() + "','" + System.DateTime.Now + "')");
        // The balance is written after the order insert, as a separate statement.
        count -= Convert.ToDouble(TextBox4.Text);
        AdoSql sqlg = new AdoSql();
        sqlg.ExecuteSqlWrite("update user_inform set user_count='" + count + "' where user_pppoed='" + TextBox1.Text.Replace("'", "''") + "'");
        MySocket sock = new MySocket();
        // Sends a fixed message over UDP once the order and balance are written.
        sock.Socksendudp("·40979‖www.dorvoza.net‖·");
        Response.Write("<script>alert('更新用户服务订单成功!  ');window.location.href='serviceorder.aspx'</script>");





    }
    /// <summary>
    /// Returns true when Convert.ToSingle parses the text; any exception, such as a format or
    /// overflow failure, lands in the catch and returns false.
    /// </summary>
    public bool IsNumberic(string tmp)
    {
        try
        {
            Convert.ToSingle(tmp);
            return true;
        }
        catch
        {
            return false;
        }
    }
    /// <summary>
    /// Uses the same pattern for dates: any exception from Convert.ToDateTime yields false.
    /// </summary>
    public bool Isdatetime(string tmp)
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
        Response.Redirect("manager.aspx");
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Choosing the fixed-address rate only shows a notice and reloads the page, which restores
        // the first-load lists.
        if (DropDownList1.Text == "固定地址")
        {
            Response.Write("<script>alert('当需要使用[固定地址]做订单,请先使用带宽,然后再去修改订单就是!  ');window.location.href='Serviceappend.aspx'</script>");
            return;
        }
        AdoSql sqlp = new AdoSql();
        DataTable dtp = sqlp.readproductname(DropDownList1.Text);
        // The product list is cleared first so that items from the previous rate don't remain.
        DropDownList3.Items.Clear();
        for (int j = 0; j < dtp.Rows.Count; j++)
        {
            DropDownList3.Items.Add(dtp.Rows[j]["product_name"].ToString());

        }
        AdoSql sqlc = new AdoSql();
        DataTable dtc = sqlc.readtimejiage(DropDownList3.Text);
        if (dtc.Rows.Count == 1)
        {
            TextBox2.Text = dtc.Rows[0]["product_time"].ToString();
            TextBox4.Text = dtc.Rows[0]["product_count"].ToString();

        }

    }
    protected void DropDownList3_SelectedIndexChanged(object sender, EventArgs e)
    {
        AdoSql sqlc = new AdoSql();
        DataTable dtc = sqlc.readtimejiage(DropDownList3.Text);
        if (dtc.Rows.Count == 1)
        {
            TextBox2.Text = dtc.Rows[0]["product_time"].ToString();
            TextBox4.Text = dtc.Rows[0]["product_count"].ToString();

        }

    }
    protected void Button3_Click1(object sender, EventArgs e)
    {
    }
}
