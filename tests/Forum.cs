global using static Pellenex.Tests.Helpers;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Xunit;

namespace Pellenex.Tests;

/// <summary>The running forum: run.sh on a copy of web/ with a fresh database, on free loopback ports.</summary>
public sealed class Forum : IDisposable
{
    public static readonly string Repo = FindRepo();
    public readonly string Web, Run;
    public readonly int Port;
    readonly Process host;

    public Forum() : this(web => { }) { }

    /// <summary>A forum whose copy of web/ is first changed by <paramref name="prepare"/> (e.g. its web.config).</summary>
    internal Forum(Action<string> prepare)
    {
        string dir = Path.Combine(Path.GetTempPath(), "pellenex-" + Guid.NewGuid().ToString("N")[..8]);
        Web = Path.Combine(dir, "web");
        Run = Path.Combine(dir, "run");
        Copy(Path.Combine(Repo, "web"), Web);
        prepare(Web);
        Port = FreePorts();
        var start = new ProcessStartInfo("bash", $"\"{Path.Combine(Repo, "run.sh")}\"") { RedirectStandardOutput = true, RedirectStandardError = true };
        start.Environment["PELLENEX_WEB"] = Web;
        start.Environment["PELLENEX_PORT"] = Port.ToString();
        start.Environment["PELLENEX_RUN"] = Run;
        host = Process.Start(start);
        var client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
        for (var until = DateTime.Now.AddMinutes(3); ; Thread.Sleep(500))
        {
            try
            {
                if (client.GetAsync(Url("Error.aspx?Msg=up")).Result.StatusCode == HttpStatusCode.OK) break;
            }
            catch (AggregateException) { }
            if (DateTime.Now > until || host.HasExited) throw new Exception("the forum did not start: " + File.ReadAllText(Path.Combine(Run, "mono.log")));
        }
    }

    public string Url(string path) => $"http://127.0.0.1:{Port}/{path}";

    /// <summary>Runs SQL on the forum's database with the sqlite3 command; rows come back as lines, columns split by '|'.</summary>
    public string[] Sql(string sql)
    {
        var p = Process.Start(new ProcessStartInfo("sqlite3", new[] { "-cmd", ".timeout 5000", Path.Combine(Web, "App_Data", "Pellenex.db"), sql }) { RedirectStandardOutput = true, RedirectStandardError = true });
        string output = p.StandardOutput.ReadToEnd();
        string error = p.StandardError.ReadToEnd();
        p.WaitForExit();
        Assert.True(p.ExitCode == 0, error);
        return output.Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    public string Scalar(string sql) => Sql(sql).FirstOrDefault();

    public Browser Browser() => new Browser(this);

    /// <summary>A new browser logged in on the forum (as the administrator unless told otherwise).</summary>
    public Browser LoggedIn(string name = "admin", string pass = "pellenex")
    {
        var b = Browser();
        b.Login(name, pass);
        return b;
    }

    /// <summary>A new browser logged in as the administrator, on the forum and in the administration.</summary>
    public Browser Admin()
    {
        var b = Browser();
        b.AdminLogin();
        return b;
    }

    /// <summary>A new browser that registered the member <paramref name="name"/>, then went on to the home page as the answer's script does.</summary>
    public Browser Member(string name, string pass = "secret1", string sex = "男")
    {
        var b = Browser();
        Assert.Equal("注册成功", Alert(b.Register(name, pass, sex: sex)));
        b.Get("Index.aspx");
        return b;
    }

    /// <summary>A new browser of a fresh member, whose name is given back in <paramref name="name"/>.</summary>
    public Browser Member(out string name) => Member(name = Fresh("m"));

    /// <summary>Columns of a member's row, split by '|'.</summary>
    public string User(string name, string columns) => Scalar($"Select {columns} From Pellenex_User Where User_Name='{name}'");

    public string UserID(string name) => User(name, "ID");

    public string TopicID(string title) => Scalar($"Select ID From Pellenex_Topic Where Topic_Title='{title}'");

    /// <summary>The numbers of the first row.</summary>
    public int[] Ints(string sql) => Scalar(sql).Split('|').Select(int.Parse).ToArray();

    public void Dispose()
    {
        try
        {
            host.Kill(true); // run.sh with its fastcgi-mono-server4 and nginx
            host.WaitForExit();
            Directory.Delete(Path.GetDirectoryName(Web), true);
        }
        catch (Exception) { }
    }

    static int FreePorts()
    {
        for (int i = 0; ; i++)
        {
            var a = new TcpListener(IPAddress.Loopback, 0);
            a.Start();
            int port = ((IPEndPoint)a.LocalEndpoint).Port;
            a.Stop();
            try
            {
                var b = new TcpListener(IPAddress.Loopback, port + 1);
                b.Start();
                b.Stop();
                return port;
            }
            catch (SocketException) when (i < 20) { }
        }
    }

    static void Copy(string from, string to)
    {
        foreach (string d in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
            if (!d.Contains("App_Data")) Directory.CreateDirectory(d.Replace(from, to));
        Directory.CreateDirectory(to);
        foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            if (!f.Contains("App_Data")) File.Copy(f, f.Replace(from, to));
    }

    static string FindRepo()
    {
        var d = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(d.FullName, "Pellenex.sln"))) d = d.Parent;
        return d.FullName;
    }
}

[CollectionDefinition("forum")]
public class ForumCollection : ICollectionFixture<Forum> { }

/// <summary>A person's browser: keeps cookies, follows redirects, reads the captcha with tesseract.</summary>
public sealed class Browser
{
    readonly Forum forum;
    public readonly CookieContainer Cookies = new();
    readonly HttpClient client;

    public Browser(Forum forum)
    {
        this.forum = forum;
        client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies }) { Timeout = TimeSpan.FromSeconds(60) };
    }

    public string Get(string path) => Read(client.GetAsync(forum.Url(path)).Result);

    public byte[] Bytes(string path) => client.GetByteArrayAsync(forum.Url(path)).Result;

    public string Post(string path, params (string, string)[] fields) =>
        Read(client.PostAsync(forum.Url(path), new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Item1, f.Item2)))).Result);

    public string Post(string path, MultipartFormDataContent content) => Read(client.PostAsync(forum.Url(path), content).Result);

    static string Read(HttpResponseMessage r) => r.Content.ReadAsStringAsync().Result;

    /// <summary>The four digits drawn by Show_Code.aspx, as tesseract reads them (a fresh image until it reads four).</summary>
    public string Captcha(string path = "Show_Code.aspx")
    {
        for (int i = 0; ; i++)
        {
            string png = Path.GetTempFileName() + ".png";
            File.WriteAllBytes(png, Bytes(path));
            var p = Process.Start(new ProcessStartInfo("tesseract", new[] { png, "stdout", "--psm", "8", "--dpi", "300", "-c", "tessedit_char_whitelist=0123456789" }) { RedirectStandardOutput = true, RedirectStandardError = true });
            string text = Regex.Replace(p.StandardOutput.ReadToEnd(), "[^0-9]", "");
            p.WaitForExit();
            File.Delete(png);
            if (text.Length == 4 || i == 10) return text;
        }
    }

    /// <summary>Posts back a Web Forms page: its hidden fields (view state...) plus the given fields.</summary>
    public string PostBack(string path, string page, params (string, string)[] fields) =>
        Post(path, Hidden(page).Where(h => h.Item1 != "" && !fields.Any(f => f.Item1 == h.Item1)).Concat(fields).ToArray());

    /// <summary>Gets the page at <paramref name="path"/> and posts it back.</summary>
    public string PostBack(string path, params (string, string)[] fields) => PostBack(path, Get(path), fields);

    static IEnumerable<(string, string)> Hidden(string page) =>
        Regex.Matches(page, "<input[^>]*type=\"hidden\"[^>]*>").Select(m => (Attr(m.Value, "name"), Attr(m.Value, "value")));

    /// <summary>Gets the page at <paramref name="path"/> and submits its form as the overload below does.</summary>
    public string Submit(string path, params (string Name, string Value)[] set) => Submit(path, Get(path), set);

    /// <summary>Sends the form of the page (got from <paramref name="path"/>) that holds the first given field, as a browser would: the fields
    /// as shown (checked boxes, selected options, text), the given ones in their place (a null value leaves one out).</summary>
    public string Submit(string path, string page, params (string Name, string Value)[] set)
    {
        string form = Regex.Matches(page, "<form.*?</form>", RegexOptions.Singleline).Select(m => m.Value)
            .First(f => Regex.IsMatch(f, $@"name=""?{set[0].Name}[\s>""]"));
        var fields = new List<(string, string)>();
        foreach (Match m in Regex.Matches(form, "<input([^>]*)>"))
        {
            var a = Attrs(m.Groups[1].Value);
            string type = a.GetValueOrDefault("type", "text").ToLower();
            if (a.ContainsKey("name") && !a.ContainsKey("disabled") && type is not ("submit" or "button") && (type is not ("checkbox" or "radio") || a.ContainsKey("checked")))
                fields.Add((a["name"], a.GetValueOrDefault("value", "")));
        }
        foreach (Match m in Regex.Matches(form, "<textarea([^>]*)>\r?\n?(.*?)</textarea>", RegexOptions.Singleline))
            fields.Add((Attr(m.Groups[1].Value, "name"), WebUtility.HtmlDecode(m.Groups[2].Value).Replace("\r\n", "\n").Replace("\n", "\r\n")));
        foreach (Match m in Regex.Matches(form, "<select([^>]*)>(.*?)</select>", RegexOptions.Singleline))
        {
            var select = Attrs(m.Groups[1].Value);
            var options = Regex.Matches(m.Groups[2].Value, "<option([^>]*)>").Select(o => Attrs(o.Groups[1].Value)).ToList();
            var chosen = options.Where(o => o.ContainsKey("selected")).ToList();
            if (chosen.Count == 0 && !select.ContainsKey("multiple")) chosen = options.Take(1).ToList();
            fields.AddRange(chosen.Select(o => (select["name"], o.GetValueOrDefault("value", ""))));
        }
        fields.RemoveAll(f => set.Any(s => s.Name == f.Item1));
        fields.AddRange(set.Where(s => s.Value != null));
        string action = Attr(Regex.Match(form, "<form([^>]*)>").Groups[1].Value, "action");
        return Post(new Uri(new Uri(forum.Url(path)), action).PathAndQuery[1..], fields.ToArray());
    }

    /// <summary>Sends a file from an upload page (File_Upload.aspx, Face_Upload.aspx) as its form does.</summary>
    public string Upload(string path, string file, byte[] bytes)
    {
        string page = Get(path);
        var content = new MultipartFormDataContent();
        foreach (var (name, value) in Hidden(page)) content.Add(new StringContent(value), name);
        content.Add(new ByteArrayContent(bytes), "UploadFile", file);
        content.Add(new StringContent(Attr(Regex.Match(page, "<input[^>]*name=\"Upload\"[^>]*>").Value, "value")), "Upload");
        return Post(path, content);
    }

    /// <summary>Registers a member on User_Reg.aspx, which leaves the browser logged in as that member; returns the answer.</summary>
    public string Register(string name, string pass = "secret1", string answer = "a", string sex = "男", string question = "q", string web = "") =>
        Post("User_Reg.aspx?Action=Save", ("UserName", name), ("UserPass", pass), ("UserQuestion", question), ("UserAnswer", answer),
            ("UserSex", sex), ("UserMail", name + "@example.org"), ("UserQQ", ""), ("UserWeb", web));

    /// <summary>Saves the profile form of User_Modify.aspx with the given changes (a blank password or answer keeps it).</summary>
    public string Modify(params (string, string)[] changes)
    {
        var form = new Dictionary<string, string> { ["UserPass"] = "", ["UserQuestion"] = "问题", ["UserAnswer"] = "", ["UserSex"] = "男", ["UserMail"] = "",
            ["UserQQ"] = "", ["UserWeb"] = "", ["UserTs"] = "", ["UserSign"] = "", ["UserPic"] = "images/boy.gif", ["UserPicWidth"] = "100", ["UserPicHeight"] = "100" };
        foreach (var (k, v) in changes) form[k] = v;
        return Post("User_Modify.aspx?Action=Save", form.Select(f => (f.Key, f.Value)).ToArray());
    }

    /// <summary>Posts the new-topic form of Topic_Add.aspx (kind 1: a plain topic); the content defaults to "内容 " + title.</summary>
    public string PostTopic(string title, int board = 2, int kind = 1, params (string, string)[] extra) =>
        Post($"Topic_Add.aspx?BoardID={board}", new[] { ("Action", "Save"), ("Topic_Title", title), ("Topic_Type", kind.ToString()) }
            .Concat(extra.Any(e => e.Item1 == "Topic_Content") ? [] : new[] { ("Topic_Content", "内容 " + title) }).Concat(extra).ToArray());

    public string PostReply(string topic, string text, int board = 2) =>
        Post($"Topic_Reply.aspx?BoardID={board}&TopicID={topic}&Page=1", ("Action", "Save"), ("Topic_Content", text));

    /// <summary>Logs in on the forum, then at admin/Admin_Login.aspx with a fresh captcha until the code is read right.</summary>
    public string AdminLogin(string name = "admin", string pass = "pellenex")
    {
        Login(name, pass);
        for (int i = 0; ; i++)
        {
            string form = Get("admin/Admin_Login.aspx");
            string page = PostBack("admin/Admin_Login.aspx", form, ("User_Name", name), ("User_Pass", pass), ("User_Code", Captcha("Show_Code.aspx")), ("login", "登录"));
            if (!page.Contains("验证码错误") || i == 15) return page;
        }
    }

    /// <summary>Logs in on User_Login.aspx, trying again with a fresh captcha while the forum says the code was wrong.</summary>
    public string Login(string name, string pass, string cookies = "")
    {
        for (int i = 0; ; i++)
        {
            Get("User_Login.aspx");
            string page = Post("User_Login.aspx?Action=Login", ("UserName", name), ("UserPass", pass), ("UserCode", Captcha()), ("UserCookies", cookies), ("URL", "Index.aspx"));
            if (!page.Contains("验证码错误") || i == 15) return page;
        }
    }
}

/// <summary>Helpers of every test file: fresh names and what a page's markup says.</summary>
public static class Helpers
{
    /// <summary>A name no other test uses: the prefix and eight hex digits.</summary>
    public static string Fresh(string prefix) => prefix + Guid.NewGuid().ToString("N")[..8];

    /// <summary>The message of a Script.Alert answer: <c>&lt;script&gt;alert('message');...</c>, its escapes (\u0027...) read back.</summary>
    public static string Alert(string page) => Regex.Unescape(Regex.Match(page, @"alert\('([^']*)'\)").Groups[1].Value);

    /// <summary>The attributes of a tag, quoted or not, by lower-case name (one without a value maps to "").</summary>
    public static Dictionary<string, string> Attrs(string tag) =>
        Regex.Matches(tag, @"(\w+)(?:=(""[^""]*""|'[^']*'|[^\s>]+))?").GroupBy(m => m.Groups[1].Value.ToLower())
            .ToDictionary(g => g.Key, g => WebUtility.HtmlDecode(g.First().Groups[2].Value.Trim('"', '\'')));

    public static string Attr(string tag, string name) => Attrs(tag).GetValueOrDefault(name, "");
}
