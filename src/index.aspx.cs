/*
 * Recharge page for a signed-in user. Button1_Click screens the card number and password with
 * ProcessSqlStr, checks the verification code held in Session["CheckCode"], reads an unused card
 * with readcard and rejects an expired one, then adds the card's value to the user's balance.
 * After the balance update it marks the card with the used status, so readcard cannot return it
 * again, and writes a user_countlog entry.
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
using System.Net.Sockets;
using brivalin.sql;
using websock.sock;
using eWorld.UI;


public partial class countcard : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        
        if (Session["UserSession"] == null)
        {
            Response.Redirect("Default.aspx");
            return;
        }

    }

    protected void Button1_Click(object sender, EventArgs e)
    {

      if  (ProcessSqlStr(TextBox1.Text)==false)
       {
           Response.Write("<script>alert('充值卡输入错误，重新输入！')</script>");
           TextBox1.Focus();
           return;
       }
      if (ProcessSqlStr(TextBox2.Text) == false)
      {
          Response.Write("<script>alert('卡密码输入错误，重新输入！')</script>");
          TextBox2.Focus();
          return;
      }
        //检查验证码
        if (Session["CheckCode"] == null || Session["CheckCode"].ToString().ToLower() != TextBox3.Text.ToLower())
        {
            Response.Write("<script>alert('对不起，验证码不正确，请重新输入！')</script>");
            return;
        }

        // Reached only after the verification code matched without regard to case; a missing
        // Session["CheckCode"] counts as a mismatch.
        AdoSql _xnzycard = new AdoSql();
        DataTable _cardtable = _xnzycard.readcard(TextBox1.Text, TextBox2.Text);

        if (_cardtable.Rows.Count == 0)
        {
            Response.Write("<script>alert('对不起，充值卡号不存在，请重新输入！')</script>");
            return;

        }
        // card_enddate is parsed from its string form under the current culture, and a card whose
        // end date is earlier than now is rejected.
        if  (Convert.ToDateTime(_cardtable.Rows[0]["card_enddate"].ToString()) < DateTime.Now)
            {
            Response.Write("<script>alert('对不起，充值卡为废卡，请重新输入！')</script>");
            return;

        }
        double cnum=Convert.ToDouble(_cardtable.Rows[0]["card_count"].ToString());

        AdoSql _xnzyuser = new AdoSql();
        DataTable _usertable = _xnzyuser.readuser(Session["UserSession"].ToString());

        // The new balance is the card value plus the current balance: a card worth 50 on a balance
        // of 20.5 writes 70.5. readuser must return a row for the session user, or Rows[0] throws.
        cnum=cnum+Convert.ToDouble(_usertable.Rows[0]["user_count"].ToString());
        //充值卡变废卡
        
        AdoSql _xnzycard1 = new AdoSql();
        // Each write opens its own connection and commits on its own, so an exception in a later
        // write leaves the earlier ones applied.
        _xnzycard1.ExecuteSqlWrite("update user_inform set user_count=@user_count where user_pppoed=@username",
            new SqlParameter("@user_count", cnum.ToString()),
            new SqlParameter("@username", Session["UserSession"].ToString()));

        AdoSql _xnzycard2 = new AdoSql();
        _xnzycard2.ExecuteSqlWrite("update count_card set card_stat='废卡',card_user=@card_user,card_usedate=@card_usedate where card_number=@card_number",
            new SqlParameter("@card_user", Session["UserSession"].ToString()),
            new SqlParameter("@card_usedate", DateTime.Now.ToString()),
            new SqlParameter("@card_number", TextBox1.Text));

        AdoSql _xnzycard3 = new AdoSql();
        // The log records only the card's value, not the new balance, and the fixed manager
        // literal marks the entry as a card recharge.
        _xnzycard3.ExecuteSqlWrite("insert into user_countlog (username,indate,manager,count) values(@username,@indate,'充值卡',@count)",
            new SqlParameter("@username", Session["UserSession"].ToString()),
            new SqlParameter("@indate", DateTime.Now.ToString()),
            new SqlParameter("@count", _cardtable.Rows[0]["card_count"].ToString()));

        Response.Write("<script>alert('恭喜您, 充值成功!  ');window.location.href='main.aspx'</script>");
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("main.aspx");
    }

    //做个特殊字符处理    
    private bool ProcessSqlStr(string Str)
    {
        // Returns false when the lowercased input contains any token from the '¦'-separated list,
        // such as a single quote, "select " or "*". For example, "ab'c" fails and "abc" passes.
        // Blank or whitespace-only input skips the scan and returns true, and any exception
        // inside, such as Trim on null, gives false.
        bool ReturnValue = true;
        try
        {
            if (Str.Trim() != "")
            {
                string SqlStr = @"'¦and ¦exec ¦insert ¦select ¦delete ¦update ¦count ¦*¦chr ¦mid ¦master ¦truncate ¦char ¦declare";
                string[] anySqlStr = SqlStr.Split('¦');
                foreach (string ss in anySqlStr)
                {
                    if (Str.ToLower().IndexOf(ss) >= 0)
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
}
