// Drives the started site as a browser does: GET a page, POST its form back with its fields and
// the clicked button, or a __doPostBack link's event target; redirects are followed. Reads MariaDB
// and the BAS stand-in's log to check results.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using MySqlConnector;
using Xunit;

public class Browser
{
    static readonly Uri Site = new Uri("http://127.0.0.1:8080/");
    readonly CookieContainer cookies = new CookieContainer();
    readonly HttpClient http;
    public string Html;
    public Uri Url;

    public Browser()
    {
        http = new HttpClient(new HttpClientHandler { CookieContainer = cookies });
    }

    public string Page => Url.AbsolutePath.TrimStart('/');

    // a cookie that the browser sets itself, as a script or its user can
    public void SetCookie(string name, string value)
    {
        cookies.Add(Site, new Cookie(name, value));
    }

    public string Get(string page)
    {
        return Load(http.GetAsync(new Uri(Site, page)).Result);
    }

    string Load(HttpResponseMessage response)
    {
        Url = response.RequestMessage.RequestUri;
        Html = response.Content.ReadAsStringAsync().Result;
        return Html;
    }

    // the captcha page sets cookie CheckCode to the code it draws
    public string Captcha()
    {
        http.GetAsync(new Uri(Site, "CheckCode.aspx")).Result.EnsureSuccessStatusCode();
        return cookies.GetCookies(Site)["CheckCode"].Value;
    }

    // posts the form back: its fields, the given name/value pairs, and the clicked button
    public string Post(string button, params string[] pairs)
    {
        var form = Fields();
        for (int i = 0; i < pairs.Length; i += 2) form[Name(pairs[i])] = pairs[i + 1];
        if (button != null) form[Name(button)] = "x";
        string action = WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
        return Load(http.PostAsync(new Uri(Url, action), new FormUrlEncodedContent(form)).Result);
    }

    public string PostBack(string target, string argument, params string[] pairs)
    {
        return Post(null, new[] { "__EVENTTARGET", target, "__EVENTARGUMENT", argument }.Concat(pairs).ToArray());
    }

    // clicks the link with this text in the grid row that holds a cell with rowText
    public string Click(string rowText, string link)
    {
        string row = Regex.Matches(Html, "<tr>.*?</tr>", RegexOptions.Singleline).Select(m => m.Value)
            .First(r => r.Contains(">" + rowText + "<"));
        var args = Regex.Match(WebUtility.HtmlDecode(row), "__doPostBack\\('([^']*)','([^']*)'\\)\">" + link + "</a>").Groups;
        Assert.True(args[1].Success, "no link " + link + " in row " + rowText);
        return PostBack(args[1].Value, args[2].Value);
    }

    public bool Alerted(string text)
    {
        return Regex.IsMatch(Html, "alert\\('\\s*" + Regex.Escape(text));
    }

    // a control's posted name: its ID, or inside a grid the name that ends with $ID
    string Name(string id)
    {
        Match m = Regex.Match(Html, "name=\"([^\"]*\\$" + Regex.Escape(id) + ")\"");
        return m.Success && !Html.Contains("name=\"" + id + "\"") ? m.Groups[1].Value : id;
    }

    Dictionary<string, string> Fields()
    {
        var form = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(Html, "<input [^>]*>"))
        {
            var a = Attributes(input.Value);
            if (a.ContainsKey("name") && a["type"] != "submit") form[a["name"]] = a.GetValueOrDefault("value", "");
        }
        foreach (Match select in Regex.Matches(Html, "<select name=\"([^\"]+)\".*?</select>", RegexOptions.Singleline))
        {
            var options = Regex.Matches(select.Value, "<option [^>]*>").Select(o => Attributes(o.Value)).ToList();
            var chosen = options.FirstOrDefault(o => o.ContainsKey("selected")) ?? options.FirstOrDefault();
            if (chosen != null) form[select.Groups[1].Value] = chosen["value"];
        }
        foreach (Match area in Regex.Matches(Html, "<textarea name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            form[area.Groups[1].Value] = WebUtility.HtmlDecode(area.Groups[2].Value.TrimStart('\r', '\n'));
        return form;
    }

    static Dictionary<string, string> Attributes(string tag)
    {
        return Regex.Matches(tag, "([\\w-]+)=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
    }

    public static Browser Operator(string name = "admin", string password = "admin")
    {
        var b = new Browser();
        b.Get("login.aspx");
        b.Post("LoginCmd", "UserNameStr", name, "PassWordStr", password, "TextBox1", b.Captcha());
        Assert.Equal("manager.aspx", b.Page);
        return b;
    }

    // a subscriber added through Userappend, with a balance put in through Usercount
    public string AddSubscriber(string account, string balance = null, string name = "张三", string telephone = "13800000000")
    {
        Get("Userappend.aspx");
        Post("Button1", "TextBox1", name, "TextBox2", "北京路1号", "TextBox3", "单位", "TextBox4", telephone,
            "TextBox5", "30", "TextBox6", account, "TextBox7", "pw" + account, "TextBox8", "");
        Assert.True(Alerted("添加新用户成功"), Html);
        if (balance != null)
        {
            Get("Usercount.aspx");
            Post("Button1", "TextBox6", account, "TextBox8", balance);
            Assert.True(Alerted("进行充值成功"));
        }
        return account;
    }
}

public static class Db
{
    const string Conn = "Server=127.0.0.1;Port=3307;User ID=root;Database=bas";

    public static List<Dictionary<string, object>> Rows(string sql, params object[] values)
    {
        using var conn = new MySqlConnection(Conn);
        conn.Open();
        var cmd = new MySqlCommand(sql, conn);
        for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
        using var reader = cmd.ExecuteReader();
        var rows = new List<Dictionary<string, object>>();
        while (reader.Read())
            rows.Add(Enumerable.Range(0, reader.FieldCount).ToDictionary(reader.GetName, reader.GetValue));
        return rows;
    }

    public static object Value(string sql, params object[] values)
    {
        return Rows(sql, values).Select(r => r.Values.First()).FirstOrDefault();
    }

    // a name no earlier run has used: prefix and the clock's ticks, at most 20 characters
    public static string Unique(string prefix)
    {
        return prefix + (DateTime.Now.Ticks / 10 % 10000000000) + Interlocked.Increment(ref count) % 10;
    }

    static int count;
}

public static class Bas
{
    static readonly string Log = Path.Combine(Root(), "run", "bas.log");

    static string Root()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "start.sh"))) dir = dir.Parent;
        return dir.FullName;
    }

    // waits a little for the datagram to arrive
    public static bool Received(string command)
    {
        for (int i = 0; i < 50; i++, Thread.Sleep(100))
            if (File.Exists(Log) && File.ReadAllLines(Log).Contains(command)) return true;
        return false;
    }

    public static int Count(string command)
    {
        return File.Exists(Log) ? File.ReadAllLines(Log).Count(l => l == command) : 0;
    }
}
