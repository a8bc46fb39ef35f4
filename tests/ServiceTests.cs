using Xunit;

namespace Pellenex.Tests;

[Collection("forum")]
public class ServiceTests(Forum forum)
{
    [Fact]
    public void TopicPageShowsTheAdServiceSlotsAfterTheTopicAndEachReply()
    {
        var b = forum.LoggedIn();
        string title = Fresh("ad-");
        b.PostTopic(title);
        string id = forum.TopicID(title);
        b.PostReply(id, "a reply");
        string page = b.Get($"Topic.aspx?BoardID=2&TopicID={id}");
        string[] ads = File.ReadAllText(Path.Combine(Forum.Repo, "stubs", "Service", "ads.txt")).Trim().Split('|');
        Assert.Contains(ads[0], page);
        Assert.Contains(ads[1], page);
        Assert.True(page.IndexOf(ads[0]) < page.IndexOf("a reply") && page.IndexOf("a reply") < page.IndexOf(ads[1]));
    }

    [Fact]
    public void AdminIndexSendsItsUsageToTheStatisticsService()
    {
        var b = forum.Admin();
        b.Get("admin/Admin_Index.aspx");
        string log = File.ReadAllText(Path.Combine(forum.Run, "service.log"));
        Assert.Contains($"CountWithVersion\t127.0.0.1\thttp://127.0.0.1:{forum.Port}/admin/Admin_Index.aspx\tV7.3\tACCESS", log);
    }

    [Fact]
    public void UserIntegrationIsReachedOnlyWhenBbsTypeIsInterface()
    {
        string name = Fresh("int");
        forum.Browser().Register(name);
        Assert.False(File.Exists(Path.Combine(forum.Run, "integration.log")));

        using var integrated = new Forum(web => File.WriteAllText(Path.Combine(web, "web.config"),
            File.ReadAllText(Path.Combine(web, "web.config")).Replace("key=\"BbsType\" value=\"pellenex\"", "key=\"BbsType\" value=\"interface\"")));
        var member = integrated.Browser();
        member.Register(name);
        member.Modify();
        var admin = integrated.Admin();
        string id = integrated.UserID(name);
        string view = admin.Get($"admin/Admin_UserView.aspx?ID={id}");
        admin.PostBack($"admin/Admin_UserView.aspx?ID={id}", view, ("Submit1", "修改"));
        string list = admin.Get($"admin/Admin_User.aspx?User_Name={name}");
        admin.PostBack($"admin/Admin_User.aspx?User_Name={name}", list, ("UserID", id), ("Submit4", "删除"));
        Assert.Equal(new[] { "outAdd\t" + name, "outModify\t" + id, "outModify\t" + id, "outDel\t" + name },
            File.ReadAllLines(Path.Combine(integrated.Run, "integration.log")));
    }
}
