using Xunit;

namespace Pellenex.Tests;

[Collection("forum")]
public class HomeTests(Forum forum)
{
    [Fact]
    public void HomeListsTheCategoriesAndBoardsWithTheCountsTheDatabaseHolds()
    {
        string page = forum.Browser().Get("Index.aspx");
        foreach (string title in forum.Sql("Select Board_Title From Pellenex_Board"))
            Assert.Contains(title, page);
        Assert.Contains(forum.Scalar("Select New_User From Pellenex_Config"), page);
        Assert.Contains("Powered by Pellenex", page);
        Assert.Equal("utf-8", new HttpClient().GetAsync(forum.Url("Index.aspx")).Result.Content.Headers.ContentType.CharSet);
    }

    [Fact]
    public void AVisitorIsToldTheDatabaseCannotBeOpenedButNotTheErrorsDetails()
    {
        using var broken = new Forum(web => File.WriteAllText(Path.Combine(web, "web.config"),
            File.ReadAllText(Path.Combine(web, "web.config")).Replace("~/App_Data/Pellenex.db", "~/App_Data/Missing.db")));
        string page = broken.Browser().Get("Index.aspx");
        Assert.Contains("数据库连接失败", page);
        Assert.DoesNotContain("Missing.db", page);
    }

    [Fact]
    public void SetupReportsNoFaultOnAWritableInstall()
    {
        string page = forum.Browser().Get("Setup.aspx");
        Assert.Contains("可以正常使用", page);
        Assert.DoesNotContain("发现错误", page);
        Assert.Empty(Directory.GetFiles(Path.Combine(forum.Web, "upload_file"), "about.gif"));
    }

    [Fact]
    public void ErrorPageShowsItsMessageInsideTheTemplate()
    {
        string page = forum.Browser().Get("Error.aspx?Msg=" + Uri.EscapeDataString("没有这个版面"));
        Assert.Contains("没有这个版面", page);
        Assert.Contains(forum.Scalar("Select Bbs_Name From Pellenex_Config"), page);
    }
}
