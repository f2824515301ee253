/*
 * Lists subscribers in a paged grid for any session with Useradmin set, with three searches (by
 * name, phone and account) and a delete command on each row. A search binds its own result, while
 * first load, paging and the "*" shortcut bind readalluser. A delete first asks findservice
 * whether the account still has orders. If not, it removes the account's rows from user_inform,
 * user_order and user_pppoe and sends a UDP notice with the name.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_Usermanger : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Useradmin"] == null)
        {
            Response.Redirect("login.aspx");
            return;
        }
        if (!IsPostBack)              
        {  
            brivalin.sql.AdoSql ss = new brivalin.sql.AdoSql ();
            System.Data.DataTable dt = ss.readalluser();
            
            
            GridView1.DataSource = dt;
            GridView1.DataBind();
  
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("Userappend.aspx");
    }
    //删除用户
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "DelCmd")
        {
            // CommandArgument is the row's account name, used both for the order check and for
            // every delete below.
            string pppoedname = Convert.ToString (e.CommandArgument);
            brivalin.sql.AdoSql gg1 = new brivalin.sql.AdoSql();             ///检查数据服务是否有定单存在，有的不能删除
            DataTable dt = gg1.findservice(pppoedname);
            // One or more returned rows blocks the delete and reloads the list.
            if (dt.Rows.Count >= 1)
            {
                Response.Write("<script>alert('该用户还有服务订单,请先删除该用户的服务订单!  ');window.location.href='Usermanager.aspx'</script>");
                return;
            }

            //删除用户
            string sqlname = pppoedname.Replace("'", "''");
            // sqlname, with quotes doubled once, is reused by all three deletes, which run in this
            // order with a separate AdoSql each; the notice below uses the raw name.
            brivalin.sql.AdoSql sss = new brivalin.sql.AdoSql();
            sss.ExecuteSqlWrite("delete from user_inform where user_pppoed='" + sqlname + "'");
            brivalin.sql.AdoSql sss2 = new brivalin.sql.AdoSql();
            sss2.ExecuteSqlWrite("delete from user_order where user_name='" + sqlname + "'");
            brivalin.sql.AdoSql sss1 = new brivalin.sql.AdoSql();
            sss1.ExecuteSqlWrite("delete from user_pppoe where user_name='" + sqlname + "'");
            websock.sock.MySocket sockk = new websock.sock.MySocket();
            // The notice is sent only after the three deletes return; its text frames the account
            // name between fixed strings.
            sockk.Socksendudp("·40967‖" + pppoedname + "‖·");
            Response.Write("<script>alert('删除用户成功！  ');window.location.href='Usermanager.aspx'</script>");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("manager.aspx");
    }
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Paging always reloads readalluser, so moving to another page after a search shows the
        // full list rather than the search result.
        GridView1.PageIndex = e.NewPageIndex;
        brivalin.sql.AdoSql ss = new brivalin.sql.AdoSql();
        System.Data.DataTable dt = ss.readalluser();

        GridView1.DataSource = dt;
        GridView1.DataBind();
    }
    protected void Turn_Click(object sender, EventArgs e)
    {
        // The go-to-page box is found in the bottom pager row; typed page numbers are 1-based, so
        // 4 becomes PageIndex 3, and zero, negatives or non-integers are refused.
        TextBox txtGoPage = (TextBox)GridView1.BottomPagerRow.FindControl("txtGoPage");

        int page;
        if (!int.TryParse(txtGoPage.Text, out page) || page < 1)
        {
            Response.Write("<script>alert('请输入正确的页码!  ')</script>");
            return;
        }
        GridView1.PageIndex = page - 1;
        brivalin.sql.AdoSql ss = new brivalin.sql.AdoSql();
        System.Data.DataTable dt = ss.readalluser();

        GridView1.DataSource = dt;
        GridView1.DataBind();
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        // Each search clears the other two boxes, so only one criterion shows as active.
        TextBox2.Text = "";
        TextBox3.Text = "";
        if (TextBox1.Text.Trim() == "")
        {
            Response.Write("<script>alert('  查找用户姓名为空!  ');window.location.href='Usermanager.aspx'</script>");
            return;
        }
        // The "*" test uses untrimmed text, so " *" is searched as a name rather than taken as the
        // list-all shortcut.
        if (TextBox1.Text != "*")
        {
            brivalin.sql.AdoSql ss = new brivalin.sql.AdoSql();
            // The name is lowercased before the lookup; an empty result shows an alert and reloads
            // the page instead of binding an empty grid.
            System.Data.DataTable dt = ss.readusername(TextBox1.Text.ToLower ());
            if (dt.Rows.Count != 0)
            {
                GridView1.DataSource = dt;
                GridView1.DataBind();
            }
            else
            {
                Response.Write("<script>alert('  查无此人!  ');window.location.href='Usermanager.aspx'</script>");
                return;
            }
        }
        else
        {
            brivalin.sql.AdoSql ss = new brivalin.sql.AdoSql();
            System.Data.DataTable dt = ss.readalluser();
            GridView1.DataSource = dt;
            GridView1.DataBind();
        }
    }
    protected void Button5_Click(object sender, EventArgs e)
    {
        TextBox1.Text = "";
        TextBox2.Text = "";
        if (TextBox3.Text.Trim() == "")
        {
            Response.Write("<script>alert('  查找的帐户为空!  ');window.location.href='Usermanager.aspx'</script>");
            TextBox3.Focus();
            return;
        }
        if (TextBox3.Text != "*")
        {
            brivalin.sql.AdoSql ss = new brivalin.sql.AdoSql();
            // This follows the same pattern as the name search, using readuser on the lowercased
            // account text.
            System.Data.DataTable dt = ss.readuser(TextBox3.Text.ToLower ());
            if (dt.Rows.Count != 0)
            {
                GridView1.DataSource = dt;
                GridView1.DataBind();
            }
            else
            {
                Response.Write("<script>alert('  查无此帐号!  ');window.location.href='Usermanager.aspx'</script>");
                return;
            }
        }
        else
        {
            brivalin.sql.AdoSql ss = new brivalin.sql.AdoSql();
            System.Data.DataTable dt = ss.readalluser();
            GridView1.DataSource = dt;
            GridView1.DataBind();
        }
    }
    protected void Button4_Click(object sender, EventArgs e)
    {
        TextBox1.Text = "";
        TextBox3.Text = "";
        if (TextBox2.Text.Trim() == "")
        {
            Response.Write("<script>alert('  查找的电话号码为空!  ');window.location.href='Usermanager.aspx'</script>");
            TextBox2.Focus();
            return;
        }
        if (TextBox2.Text != "*")
        {
            brivalin.sql.AdoSql ss = new brivalin.sql.AdoSql();
            // The phone text is lowercased too, which leaves digits unchanged.
            System.Data.DataTable dt = ss.readusertel(TextBox2.Text.ToLower ());
            if (dt.Rows.Count != 0)
            {
                GridView1.DataSource = dt;
                GridView1.DataBind();
            }
            else
            {
                Response.Write("<script>alert('  查无此电话号码!  ');window.location.href='Usermanager.aspx'</script>");
                return;
            }
        }
        else
        {
            brivalin.sql.AdoSql ss = new brivalin.sql.AdoSql();
            System.Data.DataTable dt = ss.readalluser();
            GridView1.DataSource = dt;
            GridView1.DataBind();
        }
    }
}
