/*
 * Edits one subscriber record chosen by the id query value, for any session with Useradmin set.
 * The first GET copies the row into the form and keeps the original account name in oldname. The
 * save button checks each field's trimmed length and refuses an account name that findpppoe
 * reports. It then updates user_inform by id and user_pppoe by the old account name, sends a UDP
 * notice with the new name, and returns to Usermanager.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_Useredit : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Useradmin"] == null)
        {
            Response.Redirect("login.aspx");
            return;
        }
        if (!IsPostBack )
        {
            brivalin.sql.AdoSql aa = new brivalin.sql.AdoSql();
            DataTable dd = aa.readuserid(int.Parse(Request.QueryString["id"].ToString()));
            if (dd.Rows.Count == 1)
            {
                TextBox1.Text = dd.Rows[0]["user_name"].ToString();
                TextBox2.Text = dd.Rows[0]["user_address"].ToString();
                TextBox3.Text = dd.Rows[0]["user_department"].ToString();
                TextBox4.Text = dd.Rows[0]["user_telephone"].ToString();
                TextBox5.Text = dd.Rows[0]["user_age"].ToString();
                // A stored value equal to this literal selects item 0; any other value, including
                // an empty one, selects item 1.
                if (dd.Rows[0]["user_sex"].ToString() == "男")
                {
                    DropDownList1.SelectedIndex = 0;
                }
                else
                {
                    DropDownList1.SelectedIndex = 1;
                }
                TextBox6.Text = dd.Rows[0]["user_pppoed"].ToString();
                // oldname keeps the account name as loaded, because the user_pppoe update matches
                // on it after TextBox6 may have been changed.
                oldname.Text = dd.Rows[0]["user_pppoed"].ToString();
                TextBox7.Text = dd.Rows[0]["user_password"].ToString();
                TextBox8.Text = dd.Rows[0]["user_memo"].ToString();
                
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
     
            // All length checks use trimmed text, so a name of three spaces counts as length 0 and
            // is refused.
            if (TextBox1.Text.Trim().Length <1|| TextBox1.Text.Trim().Length >20)
            {
                TextBox1.Focus();
                Response.Write("<script>alert('请输入完整的用户姓名,为1-20位字符!  ')</script>");
                return;
            }
            if (TextBox2.Text.Trim().Length < 1 || TextBox2.Text.Trim().Length > 200)
            {
                TextBox2.Focus();
                Response.Write("<script>alert('请输入完整的单位/地址,为1-200位字符!  ')</script>");
                return;
            }
            
                if (TextBox3.Text.Trim().Length < 1 || TextBox3.Text.Trim().Length > 200)
                {
                    TextBox3.Focus();
                    Response.Write("<script>alert('请输入完整的证件号码,为1-200位字符!  ')</script>");
                    return;
                }
                if (TextBox4.Text.Trim().Length < 1 || TextBox4.Text.Trim().Length > 200)
                {
                    TextBox4.Focus();
                    Response.Write("<script>alert('请输入完整的用户电话,为1-20位字符!  ')</script>");
                    return;
                }
                // Age accepts anything Convert.ToSingle parses, so "25.5" passes as well as "25".
                if (!this.IsNumberic(TextBox5.Text))
                {
                    TextBox5.Focus();
                    Response.Write("<script>alert('年龄必须为数字!  ')</script>");
                    return;
                }
            
          

                if (TextBox6.Text.Trim().Length < 2 || TextBox6.Text.Trim().Length > 20)
                {
                    TextBox6.Focus();
                    Response.Write("<script>alert('输入帐户名为2-20位字符!  ')</script>");
                    return;
                }
                if (TextBox7.Text.Trim().Length < 1 || TextBox7.Text.Trim().Length > 20)
                {
                    TextBox7.Focus();
                    Response.Write("<script>alert('帐户密码为1-20位字符!  ')</script>");
                    return;
                }
                brivalin.sql.AdoSql s = new brivalin.sql.AdoSql();
                // The lookup gets the trimmed account name and this page's id; exactly one
                // returned row blocks the save and reloads this edit page for the same id, while
                // zero rows let it continue.
                DataTable d = s.findpppoe(TextBox6.Text.Trim(), int.Parse(Request.QueryString["id"].ToString()));
                if (d.Rows.Count == 1)
                {
                    Response.Write("<script>alert('  帐户名修改是不成功的!  ');window.location.href='Useredit.aspx?id=" + Request.QueryString["id"].ToString() + "'</script>");
                    TextBox6.Focus();
                    return;
                }


                brivalin.sql.AdoSql dd1 = new brivalin.sql.AdoSql();
                // Password and account name are lowercased before storage, e.g. "Ab12" is saved as
                // "ab12"; the sex value is the visible text of the selected item.
                dd1.ExecuteSqlWrite("update user_inform set user_name='" + TextBox1.Text.Replace("'", "''") + "',user_address='" + TextBox2.Text.Replace("'", "''") + "',user_department='" + TextBox3.Text.Replace("'", "''") + "',user_telephone='" + TextBox4.Text.Replace("'", "''") + "',user_age='" + TextBox5.Text.Replace("'", "''") + "',user_sex='" + DropDownList1.SelectedItem.Text.Replace("'", "''") + "',user_password='" + TextBox7.Text.ToLower().Replace("'", "''") + "',user_pppoed='" + TextBox6.Text.ToLower().Replace("'", "''") + "',user_memo='" + TextBox8.Text.Replace("'", "''") + "' where id=" + int.Parse(Request.QueryString["id"].ToString()));
                brivalin.sql.AdoSql dd2 = new brivalin.sql.AdoSql();
                // Rows are found by the name loaded on the first GET, so a renamed account is
                // still matched; writing the same lowercased name and password keeps this table in
                // step with user_inform.
                dd2.ExecuteSqlWrite("update user_pppoe set user_password='" + TextBox7.Text.ToLower ().Replace("'", "''") + "',user_name='" + TextBox6.Text.ToLower ().Replace("'", "''") + "' where user_name='" + oldname.Text.Replace("'", "''") + "'");
                websock.sock.MySocket sockk = new websock.sock.MySocket();
                // The notice carries TextBox6 as typed, untrimmed and not lowercased, between
                // fixed framing strings; it is sent only after both updates return.
                sockk.Socksendudp("·40967‖" + TextBox6.Text + "‖·");
                Response.Write("<script>alert('更新用户数据成功！  ');window.location.href='Usermanager.aspx'</script>");
     
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("Usermanager.aspx");
    }
    /// <summary>
    /// This is the same parse test as on the product page: true when Convert.ToSingle accepts the
    /// text, false on any exception.
    /// </summary>
    public bool IsNumberic(string tmp)
    {
        try
        {
            System.Convert.ToSingle(tmp);
            return true;
        }
        catch
        { return false; }
    }
}
