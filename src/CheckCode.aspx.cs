using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;

//验证码图片,同时写入cookies CheckCode,核对用的验证码存在Session["CheckCode"]
public partial class CheckCode : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Random random = new Random();
        string checkCode = "";
        for (int i = 0; i < 4; i++)
        {
            checkCode += random.Next(10).ToString();
        }
        Response.Cookies.Add(new HttpCookie("CheckCode", checkCode));
        Session["CheckCode"] = checkCode;
        Bitmap image = new Bitmap(60, 22);
        Graphics g = Graphics.FromImage(image);
        g.Clear(Color.White);
        g.DrawString(checkCode, new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold), Brushes.Red, 2, 2);
        MemoryStream ms = new MemoryStream();
        image.Save(ms, ImageFormat.Gif);
        g.Dispose();
        image.Dispose();
        Response.ClearContent();
        Response.ContentType = "image/gif";
        Response.BinaryWrite(ms.ToArray());
    }
}
