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
        Post(path, Regex.Matches(page, "<input[^>]*type=\"hidden\"[^>]*>").Select(m => (Attr(m.Value, "name"), Attr(m.Value, "value")))
            .Where(h => h.Item1 != "" && !fields.Any(f => f.Item1 == h.Item1)).Concat(fields).ToArray());

    static string Attr(string tag, string name) => WebUtility.HtmlDecode(Regex.Match(tag, name + "=\"([^\"]*)\"").Groups[1].Value);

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
