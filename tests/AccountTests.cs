using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Pellenex.Tests;

[Collection("forum")]
public class AccountTests(Forum forum)
{
    // 'pellenex' as the forum stores it (the administrator's row of the script)
    const string PellenexHash = "701ecc7c260a20b1";

    static string Register(Browser b, string name, string pass = "pellenex", string answer = "pellenex", string sex = "男", string question = "问题") =>
        b.Register(name, pass, answer, sex, question, "http://example.org/" + name);

    static string Reset(Browser b, string name, string question, string answer, string pass) =>
        b.PostBack("User_GetPass.aspx", ("UserName", name), ("UserQuestion", question), ("UserAnswer", answer), ("UserPass", pass), ("Button1", "取回密码"));

    static bool LoggedIn(Browser b, string name) => b.Get("Index.aspx").Contains("欢迎你: <a href=User_Info.aspx?Name=" + name + ">");

    string Config(string column) => forum.Scalar($"Select {column} From Pellenex_Config");

    /// <summary>A forum of its own whose settings row is changed before its first page loads them into the cache.</summary>
    static Forum WithSettings(string set) => new(web =>
    {
        string db = Path.Combine(web, "App_Data", "Pellenex.db");
        Directory.CreateDirectory(Path.GetDirectoryName(db));
        Process.Start("sqlite3", new[] { db, ".read " + Path.Combine(web, "Pellenex.sql"), "Update Pellenex_Config Set " + set }).WaitForExit();
    });

    [Fact]
    public void RegistrationStoresTheHashedMemberCountsHerAndLogsHerIn()
    {
        var b = forum.Browser();
        Assert.Contains("<a href=User_Reg.aspx>", b.Get("User_Protocol.aspx"));
        Assert.Contains("name=UserAnswer", b.Get("User_Reg.aspx"));
        int total = int.Parse(Config("Total_User")), girls = int.Parse(Config("User_Girl"));
        string name = Fresh("m");
        Assert.Contains("注册成功", Register(b, name, sex: "女"));
        Assert.Equal($"{PellenexHash}|{PellenexHash}|女|1|{Config("Reg_Coin")}|{Config("Reg_Point")}",
            forum.User(name, "User_Pass,User_Answer,User_Sex,User_IsConfirm,User_Coin,User_Point"));
        Assert.Equal($"{name}|{total + 1}|{girls + 1}", Config("New_User,Total_User,User_Girl"));
        string home = b.Get("Index.aspx");
        Assert.Contains($"新用户: <a href=User_Info.aspx?Name={name}>{name}</a> 用户总数: {total + 1}", home);
        Assert.True(LoggedIn(b, name));
    }

    [Fact]
    public void RegistrationRefusesEmptyFieldsBadNamesAndATakenName()
    {
        var b = forum.Browser();
        string name = Fresh("refused");
        Assert.Contains("带星号的项目必须全部填写", Register(b, name, pass: ""));
        Assert.Contains("带星号的项目必须全部填写", Register(b, name, answer: ""));
        Assert.Contains("带星号的项目必须全部填写", Register(b, name, question: " "));
        Assert.Contains("参数错误", Register(b, "x"));
        Assert.Contains("参数错误", Register(b, name + "0123456789"));
        Assert.Null(forum.User(name, "ID"));
        Assert.Contains("注册成功", Register(b, name));
        Assert.Contains("此用户名已经存在，请重新注册", Register(forum.Browser(), name.ToUpper()));
        Assert.Equal("1", forum.Scalar($"Select Count(*) From Pellenex_User Where Lower(User_Name)='{name}'"));
    }

    [Fact]
    public void ClosedRegistrationIsRefused()
    {
        using var closed = WithSettings("Is_UserReg=0");
        var b = closed.Browser();
        Assert.Contains("当前论坛设置不允许注册新用户", b.Get("User_Reg.aspx"));
        Assert.Contains("当前论坛设置不允许注册新用户", Register(b, "newcomer"));
        Assert.Equal("1", closed.Scalar("Select Count(*) From Pellenex_User"));
    }

    [Fact]
    public void WhenApprovalIsAskedTheNewMemberWaitsForIt()
    {
        using var approval = WithSettings("User_NeedConfirm=1");
        var b = approval.Browser();
        Assert.Contains("你的用户名需要审核，请等待审核通过", Register(b, "waiting"));
        Assert.Equal("0", approval.Scalar("Select User_IsConfirm From Pellenex_User Where User_Name='waiting'"));
        Assert.False(LoggedIn(b, "waiting"));
        Assert.Contains("你的用户名需要审核，请等待审核通过", b.Login("waiting", "pellenex"));
        approval.Sql("Update Pellenex_User Set User_IsConfirm=1 Where User_Name='waiting'");
        b.Login("waiting", "pellenex");
        Assert.True(LoggedIn(b, "waiting"));
    }

    [Fact]
    public void LoginWithTheCaptchaAddsTheRewardsAndRemembersTheMemberWhenAsked()
    {
        string name = Fresh("m");
        Register(forum.Browser(), name);
        string before = forum.User(name, "User_Coin+" + Config("Login_Coin") + ",User_Point+" + Config("Login_Point"));
        var b = forum.Browser();
        b.Login(name, "pellenex", "7");
        Assert.True(LoggedIn(b, name));
        Assert.Equal(before, forum.User(name, "User_Coin,User_Point"));
        Cookie remembered = b.Cookies.GetCookies(new Uri(forum.Url("")))["Pellenex"];
        Assert.True(remembered.Expires > DateTime.Now.AddDays(6));
        var later = forum.Browser();
        later.Cookies.Add(new Cookie(remembered.Name, remembered.Value, "/", remembered.Domain));
        Assert.True(LoggedIn(later, name));

        var once = forum.LoggedIn(name, "pellenex");
        Assert.True(LoggedIn(once, name));
        Assert.Equal(DateTime.MinValue, once.Cookies.GetCookies(new Uri(forum.Url("")))["Pellenex"].Expires);
    }

    [Fact]
    public void LoginRefusesAWrongPasswordAndAWrongCodeWithoutRewards()
    {
        string name = Fresh("m");
        Register(forum.Browser(), name);
        string before = forum.User(name, "User_Coin,User_Point");
        var b = forum.Browser();
        Assert.Contains("登录失败，用户名或者密码错误", b.Login(name, "wrong"));
        b.Get("User_Login.aspx");
        Assert.Contains("验证码错误", b.Post("User_Login.aspx?Action=Login", ("UserName", name), ("UserPass", "pellenex"), ("UserCode", b.Captcha() + "0"), ("UserCookies", ""), ("URL", "Index.aspx")));
        Assert.Contains("验证码错误", forum.Browser().Post("User_Login.aspx?Action=Login", ("UserName", name), ("UserPass", "pellenex"), ("UserCode", ""), ("UserCookies", ""), ("URL", "Index.aspx")));
        Assert.False(LoggedIn(b, name));
        Assert.Equal(before, forum.User(name, "User_Coin,User_Point"));
    }

    [Fact]
    public void LoginGoesBackToThePageOfThisSiteItCameFromButNotToAnotherSite()
    {
        string name = Fresh("m");
        Register(forum.Browser(), name);
        var b = forum.Browser();
        var raw = new HttpClient(new HttpClientHandler { CookieContainer = b.Cookies, AllowAutoRedirect = false });
        string from = forum.Url("Bbs_SearchResult.aspx?KeyWord=\"pellenex\"&SearchType=1&BoardID=0");
        var show = new HttpRequestMessage(HttpMethod.Get, forum.Url("User_Login.aspx"));
        show.Headers.TryAddWithoutValidation("Referer", from);
        string form = raw.SendAsync(show).Result.Content.ReadAsStringAsync().Result;
        Assert.Equal(from, Attr(Regex.Match(form, "<input[^>]*name=URL[^>]*>").Value, "value"));

        string GoesTo(string url)
        {
            for (int i = 0; ; i++)
            {
                b.Get("User_Login.aspx");
                var answer = raw.PostAsync(forum.Url("User_Login.aspx?Action=Login"), new FormUrlEncodedContent(new Dictionary<string, string>
                    { ["UserName"] = name, ["UserPass"] = "pellenex", ["UserCode"] = b.Captcha(), ["UserCookies"] = "", ["URL"] = url })).Result;
                if (answer.Headers.Location != null || i == 15) return new Uri(new Uri(forum.Url("")), answer.Headers.Location).AbsoluteUri;
            }
        }
        Assert.Equal(new Uri(from).AbsoluteUri, GoesTo(from));
        Assert.Equal(forum.Url("Board.aspx?BoardID=2"), GoesTo("Board.aspx?BoardID=2"));
        Assert.Equal(forum.Url("Index.aspx"), GoesTo("http://example.org/Board.aspx?BoardID=2"));
    }

    [Fact]
    public void LogoutEndsTheSessionAndTheRememberedLogin()
    {
        string name = Fresh("m");
        var b = forum.Browser();
        Register(b, name);
        b.Login(name, "pellenex", "30");
        Assert.True(LoggedIn(b, name));
        Assert.Contains("未登录", b.Get("User_Logout.aspx"));
        Assert.False(LoggedIn(b, name));
    }

    [Fact]
    public void ProfileChangesAreSavedWithAGalleryAvatarAndBlankPasswordAndAnswerAreKept()
    {
        string name = Fresh("m");
        var b = forum.Browser();
        Register(b, name);
        string face = Regex.Match(b.Get("Face_Select.aspx"), "<img src=[^ ]+ name=([^ ]+) [^>]*onclick='selectpic\\(this\\)'>").Groups[1].Value;
        Assert.NotEqual("", face);
        Assert.Contains("修改成功", b.Modify(("UserSex", "女"), ("UserMail", "new@example.org"), ("UserWeb", "http://new.example.org"), ("UserQQ", "54321"),
            ("UserTs", "新头衔"), ("UserSign", "我的签名"), ("UserQuestion", "新问题"), ("UserPic", face), ("UserPicWidth", "80"), ("UserPicHeight", "90")));
        Assert.Equal($"女|new@example.org|http://new.example.org|54321|新头衔|我的签名|新问题|{face}|80|90|{PellenexHash}|{PellenexHash}",
            forum.User(name, "User_Sex,User_Mail,User_Web,User_QQ,User_Ts,User_Sign,User_Question,User_Pic,User_PicWidth,User_PicHeight,User_Pass,User_Answer"));
        string form = b.Get("User_Modify.aspx");
        Assert.Contains("value=女 checked", form);
        Assert.Contains("value=\"new@example.org\"", form);
        Assert.Contains("我的签名</textarea>", form);

        Assert.Contains("修改成功", b.Modify(("UserPass", "changed"), ("UserAnswer", "changed")));
        Assert.Equal(forum.User(name, "User_Pass"), forum.User(name, "User_Answer"));
        Assert.NotEqual(PellenexHash, forum.User(name, "User_Pass"));
        var again = forum.LoggedIn(name, "changed");
        Assert.True(LoggedIn(again, name));
    }

    [Fact]
    public void ProfileRefusesAnEmptyQuestionAndAnAvatarAboveTheLargestSize()
    {
        string name = Fresh("m");
        var b = forum.Browser();
        Register(b, name);
        Assert.Contains("参数错误", b.Modify(("UserQuestion", ""), ("UserMail", "x@example.org")));
        Assert.Contains("参数错误", b.Modify(("UserPicWidth", (int.Parse(Config("Max_PicWidth")) + 1).ToString()), ("UserMail", "x@example.org")));
        Assert.Contains("参数错误", b.Modify(("UserPicHeight", (int.Parse(Config("Max_PicHeight")) + 1).ToString()), ("UserMail", "x@example.org")));
        Assert.Equal(name + "@example.org", forum.User(name, "User_Mail"));
    }

    [Fact]
    public void AvatarUploadStoresTheFileAndCostsTheCoins()
    {
        string name = Fresh("m");
        var b = forum.Browser();
        Register(b, name);
        int coins = int.Parse(forum.User(name, "User_Coin"));
        string page = b.Upload("Face_Upload.aspx", "face.gif", File.ReadAllBytes(Path.Combine(forum.Web, "images", "girl.gif")));
        Assert.Contains("上传成功", page);
        string path = Regex.Match(page, "UserPic.value='([^']+)'").Groups[1].Value;
        Assert.StartsWith("upload_face/", path);
        Assert.True(File.Exists(Path.Combine(forum.Web, path)));
        Assert.Equal(path, forum.Scalar($"Select Upload_FileName From Pellenex_UploadFace Where Upload_User='{name}'"));
        Assert.Equal(coins - int.Parse(Config("Face_UploadCoin")), int.Parse(forum.User(name, "User_Coin")));
        Assert.Contains("修改成功", b.Modify(("UserPic", path)));
        Assert.Equal(path, forum.User(name, "User_Pic"));
    }

    [Fact]
    public void AvatarUploadIsRefusedPastTheSizeLimitAndWithoutEnoughCoins()
    {
        string name = Fresh("m");
        var b = forum.Browser();
        Register(b, name);
        int limit = int.Parse(Config("Face_UploadSize"));
        Assert.Contains("文件大小超出限制" + limit + "K", b.Upload("Face_Upload.aspx", "face.gif", new byte[limit * 1024 + 1]));
        Assert.Contains("不允放上传此类文件", b.Upload("Face_Upload.aspx", "face.txt", new byte[10]));
        Assert.Equal(Config("Reg_Coin"), forum.User(name, "User_Coin"));
        forum.Sql($"Update Pellenex_User Set User_Coin={int.Parse(Config("Face_UploadCoin")) - 1} Where User_Name='{name}'");
        Assert.Contains("你的论坛金币不足", b.Upload("Face_Upload.aspx", "face.gif", new byte[10]));
        Assert.Null(forum.Scalar($"Select ID From Pellenex_UploadFace Where Upload_User='{name}'"));
    }

    [Fact]
    public void MemberProfileIsShownButRefusedToAGroupWithoutTheRight()
    {
        string name = Fresh("m");
        Register(forum.Browser(), name);
        string page = forum.Browser().Get("User_Info.aspx?Name=" + name);
        Assert.Contains("用户资料: " + name, page);
        Assert.Contains(name + "@example.org", page);
        Assert.Contains("http://example.org/" + name, page);
        Assert.Contains("数据不存在", forum.Browser().Get("User_Info.aspx?Name=" + Fresh("nobody")));

        forum.Sql("Insert Into Pellenex_Group (Group_Name,Group_Power,Group_Type,Group_Order,Group_Point,Group_Color) Values ('" + name + "','|1|2|5|x|0|0|0|0|0|0|',3,9,-999999999,'#000000')");
        forum.Sql($"Update Pellenex_User Set User_GroupID=(Select ID From Pellenex_Group Where Group_Name='{name}'),User_GroupType=3 Where User_Name='{name}'");
        var b = forum.LoggedIn(name, "pellenex");
        Assert.Contains("没有权限", b.Get("User_Info.aspx?Name=admin"));
    }

    [Fact]
    public void PasswordResetRefusesAWrongAnswerAndLeadsToTheLoginPageWhereTheNewPasswordWorks()
    {
        string name = Fresh("m");
        Register(forum.Browser(), name, answer: "blue");
        var b = forum.Browser();
        Assert.Contains("参数错误", Reset(b, name, "问题", "red", "newpass"));
        Assert.Contains("参数错误", Reset(b, name, "另一个问题", "blue", "newpass"));
        Assert.Equal(PellenexHash, forum.User(name, "User_Pass"));
        string done = Reset(b, name, "问题", "blue", "newpass");
        Assert.Contains("修改成功", done);
        Assert.Contains("name=UserCode", b.Get(Regex.Match(done, "location.href='([^']+)'").Groups[1].Value));
        b.Login(name, "newpass");
        Assert.True(LoggedIn(b, name));
    }

    [Fact]
    public void PasswordsAndAnswersWithQuotesCommasAndBracketsAgreeBetweenRegistrationLoginProfileAndReset()
    {
        const string odd = "a<b>,c'd\"e";
        string first = Fresh("m"), second = Fresh("m");
        Register(forum.Browser(), first, odd, odd);
        var b = forum.LoggedIn(first, odd);
        Assert.True(LoggedIn(b, first));

        var c = forum.Browser();
        Register(c, second);
        c.Modify(("UserPass", odd), ("UserAnswer", odd));
        Assert.Equal(forum.User(first, "User_Pass,User_Answer"), forum.User(second, "User_Pass,User_Answer"));
        var d = forum.LoggedIn(second, odd);
        Assert.True(LoggedIn(d, second));

        Assert.Contains("修改成功", Reset(forum.Browser(), second, "问题", odd, "plain"));
        Assert.Contains("修改成功", Reset(forum.Browser(), second, "问题", odd, odd));
        Assert.Equal(forum.User(first, "User_Pass"), forum.User(second, "User_Pass"));
    }

    [Fact]
    public void SwitchingTheSkinMakesThePagesUseItsPath()
    {
        var b = forum.Browser();
        Assert.Contains("href=\"skin/other/style.css\"", b.Get("Skin.aspx?Path=skin/other"));
        Assert.Contains("href=\"skin/other/style.css\"", b.Get("User_Login.aspx"));
        Assert.Contains("href=\"skin/default/style.css\"", forum.Browser().Get("Index.aspx"));
    }
}
