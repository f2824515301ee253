using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using brivalin.sql;


public partial class admin_Product_append : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Useradmin"] == null)
        {
            Response.Redirect("login.aspx");
        }
        if (Session["Useradmin"].ToString() != "admin")
        {
            Response.Redirect("manager.aspx");
            return;
        }
        if (!Page.IsPostBack)
        {
            AdoSql tel = new AdoSql();
            DataTable dt = tel.readrate();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DropDownList1.Items.Add(dt.Rows[i]["daikuan"].ToString());
            }

        }
}
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (this.TextBox1.Text.Trim().Length > 45 | TextBox1.Text.Trim().Length < 2)
        {
            Response.Write("<script>alert('带宽名称至少应输入2位-45位  ')</script>");
            TextBox1.Focus();
            return;
        }

        if (IsNumberic(TextBox2.Text) == false)
        {
            Response.Write("<script>alert('服务天数是数字格式!  ')</script>");
            TextBox2.Focus();
            return;
        }
        if (IsNumberic(TextBox4.Text) == false)
        {
            Response.Write("<script>alert('请输入正确金额数据!  ')</script>");
            TextBox4.Focus();
            return;
        }
        try
        {
            AdoSql tel = new AdoSql();
            tel.ExecuteSqlWrite("insert into product (product_name,product_rate,product_count,product_content,product_images,product_time) values('" + TextBox1.Text.Replace("'", "''") + "','" + DropDownList1.Text.Replace("'", "''") + "','" + TextBox4.Text.Replace("'", "''") + "','" + FreeTextBox1.Text.Replace("'", "''") + "','" + TextBox5.Text.Replace("'", "''") + "','" + TextBox2.Text.Replace("'", "''") + "') ");
            Response.Write("<script>alert('发布产品成功!  ');window.location.href='Product.aspx'</script>");
        }
        catch
        {
            Response.Write("<script>alert('请更正错误后,再发布产品!  ')</script>");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("Product.aspx");
    }

    //判断数据是否为数字  
        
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
    
}
