using Xunit;

namespace Pellenex.Tests;

[Collection("forum")]
public class ServiceTests(Forum forum)
{
    [Fact]
    public void TopicPageShowsTheAdServiceSlotsAfterTheTopicAndEachReply()
    {
        var b = forum.Browser();
        b.Login("admin", "pellenex");
        string title = "ad-" + Guid.NewGuid().ToString("N")[..6];
        b.Post("Topic_Add.aspx?BoardID=2", ("Action", "Save"), ("Topic_Title", title), ("Topic_Content", "body"), ("Topic_Type", "1"));
        string id = forum.Scalar($"Select ID From Pellenex_Topic Where Topic_Title='{title}'");
        b.Post($"Topic_Reply.aspx?BoardID=2&TopicID={id}&Page=1", ("Action", "Save"), ("Topic_Content", "a reply"));
        string page = b.Get($"Topic.aspx?BoardID=2&TopicID={id}");
        string[] ads = File.ReadAllText(Path.Combine(Forum.Repo, "stubs", "Service", "ads.txt")).Trim().Split('|');
        Assert.Contains(ads[0], page);
        Assert.Contains(ads[1], page);
        Assert.True(page.IndexOf(ads[0]) < page.IndexOf("a reply") && page.IndexOf("a reply") < page.IndexOf(ads[1]));
    }

    [Fact]
    public void AdminIndexSendsItsUsageToTheStatisticsService()
    {
        var b = forum.Browser();
        b.AdminLogin();
        b.Get("admin/Admin_Index.aspx");
        string log = File.ReadAllText(Path.Combine(forum.Run, "service.log"));
        Assert.Contains($"CountWithVersion\t127.0.0.1\thttp://127.0.0.1:{forum.Port}/admin/Admin_Index.aspx\tV7.3\tACCESS", log);
    }

    [Fact]
    public void UserIntegrationIsReachedOnlyWhenBbsTypeIsInterface()
    {
        string name = "int" + Guid.NewGuid().ToString("N")[..6];
        Register(forum.Browser(), name);
        Assert.False(File.Exists(Path.Combine(forum.Run, "integration.log")));

        using var integrated = new Forum(web => File.WriteAllText(Path.Combine(web, "web.config"),
            File.ReadAllText(Path.Combine(web, "web.config")).Replace("key=\"BbsType\" value=\"pellenex\"", "key=\"BbsType\" value=\"interface\"")));
        var member = integrated.Browser();
        Register(member, name);
        member.Post("User_Modify.aspx?Action=Save", ("UserQuestion", "q"), ("UserSex", "男"), ("UserPicHeight", "80"), ("UserPicWidth", "80"), ("UserMail", "m@example.org"),
            ("UserWeb", ""), ("UserQQ", ""), ("UserPic", "images/boy.gif"), ("UserTs", ""), ("UserSign", ""), ("UserPass", ""), ("UserAnswer", ""));
        var admin = integrated.Browser();
        admin.AdminLogin();
        string id = integrated.Scalar($"Select ID From Pellenex_User Where User_Name='{name}'");
        string view = admin.Get($"admin/Admin_UserView.aspx?ID={id}");
        admin.PostBack($"admin/Admin_UserView.aspx?ID={id}", view, ("Submit1", "修改"));
        string list = admin.Get($"admin/Admin_User.aspx?User_Name={name}");
        admin.PostBack($"admin/Admin_User.aspx?User_Name={name}", list, ("UserID", id), ("Submit4", "删除"));
        Assert.Equal(new[] { "outAdd\t" + name, "outModify\t" + id, "outModify\t" + id, "outDel\t" + name },
            File.ReadAllLines(Path.Combine(integrated.Run, "integration.log")));
    }

    static void Register(Browser b, string name) =>
        b.Post("User_Reg.aspx?Action=Save", ("UserName", name), ("UserPass", "secret1"), ("UserQuestion", "q"), ("UserAnswer", "a"),
            ("UserSex", "男"), ("UserMail", name + "@example.org"), ("UserQQ", ""), ("UserWeb", ""));
}
