using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Pellenex.Tests;

/// <summary>A second forum whose script adds four boards under the category: 3 pages by two topics and two replies and names
/// its masters, 4 is locked, 5 holds new topics for approval, 6 is closed to guests and lets new members post neither votes
/// nor group-only topics.</summary>
public sealed class PostingBoards : IDisposable
{
    const string Script = """

        CREATE TEMP TABLE b AS SELECT * FROM Pellenex_Board WHERE ID=2;
        UPDATE b SET ID=3; INSERT INTO Pellenex_Board SELECT * FROM b;
        UPDATE b SET ID=4; INSERT INTO Pellenex_Board SELECT * FROM b;
        UPDATE b SET ID=5; INSERT INTO Pellenex_Board SELECT * FROM b;
        UPDATE b SET ID=6; INSERT INTO Pellenex_Board SELECT * FROM b;
        UPDATE Pellenex_Board SET Board_ChildNum=5 WHERE ID=1;
        UPDATE Pellenex_Board SET Board_Order=ID, Board_Title='版面'||ID WHERE ID>2;
        UPDATE Pellenex_Board SET Board_TopicPerPage=2, Board_ReplyPerPage=2, Board_Master='版主甲|版主乙', Board_Rule='每页两篇' WHERE ID=3;
        UPDATE Pellenex_Board SET Board_IsLock=1 WHERE ID=4;
        UPDATE Pellenex_Board SET Board_NeedConfirm=1 WHERE ID=5;
        INSERT INTO Pellenex_Permision (Permision_BoardID, Permision_GroupID, Permision_GroupName, Permision_Power,
          Permision_GroupType, Permision_GroupOrder, Permision_Type)
          SELECT B.ID, G.ID, G.Group_Name, CASE WHEN B.ID=6 AND G.ID=6 THEN REPLACE(REPLACE(G.Group_Power, '|8|', '|'), '|12|', '|') ELSE G.Group_Power END,
            G.Group_Type, G.Group_Order, 1
          FROM Pellenex_Board B, Pellenex_Group G WHERE B.ID>2 AND NOT (B.ID=6 AND G.ID=5) ORDER BY B.ID, G.ID;

        """;

    public readonly Forum Forum = new(web => File.AppendAllText(Path.Combine(web, "Pellenex.sql"), Script));

    public void Dispose() => Forum.Dispose();
}

[Collection("forum")]
public class PostingTests(Forum forum, PostingBoards boards) : IClassFixture<PostingBoards>
{
    readonly Forum other = boards.Forum;

    // ---- one test a job ----

    [Fact]
    public void BoardListsItsTopicsRulesAndMastersAndTheCategoryItsSubBoards()
    {
        var author = forum.Member(out string name);
        string title = Fresh("t");
        author.PostTopic(title);
        string id = forum.TopicID(title);
        string board = forum.Browser().Get("Board.aspx?BoardID=2");
        Assert.Contains($"<a href=Topic.aspx?BoardID=2&TopicID={id} class=Normal_Link>{title}</a>", board);
        Assert.Contains(name, board);
        Assert.Contains("版规: 请文明发言。", board);
        Assert.Matches("版主: (<[^>]*>)?暂无版主", board);
        Assert.Contains("<a href=Board.aspx?BoardID=2><font color=>默认版面</font></a> <br>论坛的第一个版面。", forum.Browser().Get("Board.aspx?BoardID=1"));
    }

    [Fact]
    public void TopicShowsItsContentRepliesAndAuthorsAndCountsEachView()
    {
        var author = forum.Member(out string name);
        string title = Fresh("t");
        author.PostTopic(title, 2, 1, ("Topic_Content", "看图 [img]images/boy.gif[/img]"));
        string id = forum.TopicID(title);
        forum.Sql($"Update Pellenex_User Set User_Sign='签名{name}' Where User_Name='{name}'");
        var replier = forum.Member(out string replierName);
        replier.PostReply(id, "回复" + title);

        int clicks = int.Parse(forum.Scalar($"Select Topic_Click From Pellenex_Topic Where ID={id}"));
        string page = forum.Browser().Get($"Topic.aspx?BoardID=2&TopicID={id}");
        Assert.Contains("看图 <a href=\"images/boy.gif\" target=\"_blank\"><img src=\"images/boy.gif\"", page);
        Assert.Contains("签名" + name, page);
        Assert.Contains("第 1 楼", page);
        Assert.Contains("回复" + title, page);
        Assert.Contains(replierName, page);
        Assert.DoesNotContain("快速回复", page);
        Assert.Equal(clicks + 1, int.Parse(forum.Scalar($"Select Topic_Click From Pellenex_Topic Where ID={id}")));
        Assert.Contains("快速回复", replier.Get($"Topic.aspx?BoardID=2&TopicID={id}"));
    }

    [Fact]
    public void MemberPostsATopicOfEachKindTheFormOffers()
    {
        string[] before = forum.Sql("Select Board_TotalTopic, Board_TodayTopic From Pellenex_Board Where ID<3 Union All Select Total_Topic, Today_Topic From Pellenex_Config");
        var kinds = new (string field, (string, string)[] extra)[]
        {
            ("Topic_Title", []),
            ("Vote_Content", [("Vote_Content", "红\r\n绿"), ("Vote_Type", "1")]),
            ("D2", [("D2", "1"), ("D2", "6")]),
            ("Topic_Coin", [("Topic_Coin", "7")]),
            ("Topic_Title", []),
            ("Title_Color", [("Title_Color", "#00FF00")]),
        };
        var ids = new string[7];
        string title = null;
        for (int kind = 1; kind <= 6; kind++)
        {
            var b = forum.Member(out string name);
            string form = b.Get($"Topic_Add.aspx?BoardID=2&Action={kind}");
            Assert.Contains($"<option value={kind}", form);
            Assert.Contains("name=" + kinds[kind - 1].field, form);
            title = Fresh("t");
            string page = b.PostTopic(title, 2, kind, kinds[kind - 1].extra);
            Assert.Contains("内容 " + title, page);
            ids[kind] = forum.TopicID(title);
            Assert.Equal(kind.ToString(), forum.Scalar($"Select Topic_Mode From Pellenex_Topic Where ID={ids[kind]}"));
            Assert.Equal($"1|{Coins(forum, "Reg")[0] + Coins(forum, "Topic")[0]}|{Coins(forum, "Reg")[1] + Coins(forum, "Topic")[1]}",
                forum.User(name, "User_Topic, User_Coin, User_Point"));
            if (kind == 2) Assert.Contains("<input type=checkbox value=1 name=VoteNum> 绿", page);
        }
        string user(int kind) => "|" + forum.Scalar($"Select Topic_AddUserID From Pellenex_Topic Where ID={ids[kind]}") + "|";
        Assert.Equal("0|0||1", forum.Scalar($"Select V.Vote_Vote, V.Vote_Type From Pellenex_Vote V, Pellenex_Topic T Where T.Topic_VoteNum=V.ID And T.ID={ids[2]}"));
        Assert.Equal("|1|6|", forum.Scalar($"Select Topic_State From Pellenex_Content Where ID={ids[3]}"));
        Assert.Equal("7|" + user(4), forum.Scalar($"Select T.Topic_Coin, C.Topic_BuyUser From Pellenex_Topic T, Pellenex_Content C Where T.ID=C.ID And T.ID={ids[4]}"));
        Assert.Equal(user(5), forum.Scalar($"Select Topic_ReplyUser From Pellenex_Content Where ID={ids[5]}"));
        Assert.Contains($"<font color=#00FF00>{title}</font>", forum.Browser().Get("Board.aspx?BoardID=2"));

        string[] after = forum.Sql("Select Board_TotalTopic, Board_TodayTopic From Pellenex_Board Where ID<3 Union All Select Total_Topic, Today_Topic From Pellenex_Config");
        for (int i = 0; i < 3; i++)
            Assert.Equal(before[i].Split('|').Select(n => int.Parse(n) + 6), after[i].Split('|').Select(int.Parse));
        Assert.Equal($"{title}|{ids[6]}", forum.Scalar("Select Board_ActiveTopicTitle, Board_ActiveTopicID From Pellenex_Board Where ID=2"));
        Assert.Contains($"TopicID={ids[6]}>{title}</a>", forum.Browser().Get("Index.aspx"));
    }

    [Fact]
    public void ReplyIsStoredInTheCurrentReplyTableWithItsCountsFromBothForms()
    {
        var author = forum.Member(out string authorName);
        string title = Fresh("t");
        author.PostTopic(title);
        string id = forum.TopicID(title);
        string table = forum.Scalar($"Select Topic_Table From Pellenex_Topic Where ID={id}");
        string[] before = forum.Sql($"Select Board_TotalReply From Pellenex_Board Where ID<3 Union All Select Total_Reply From Pellenex_Config Union All Select Table_Count From Pellenex_Table Where Table_Order={table}");
        var replier = forum.Member(out string name);

        string form = replier.Get($"Topic_Reply.aspx?BoardID=2&TopicID={id}&Page=1");
        Assert.Contains($"action=\"Topic_Reply.aspx?BoardID=2&TopicID={id}&Page=1\"", form);
        Assert.Contains("name=Topic_Content", form);
        Assert.Contains("第一条" + title, replier.PostReply(id, "第一条" + title));
        string quick = author.Get($"Topic.aspx?BoardID=2&TopicID={id}");
        Assert.Contains($"<form method=post action=\"Topic_Reply.aspx?BoardID=2&TopicID={id}&Page=1\"><input type=hidden name=Action value=Save>", quick);
        author.PostReply(id, "第二条" + title);

        Assert.Equal(new[] { $"第一条{title}|{name}|1", $"第二条{title}|{authorName}|2" },
            forum.Sql($"Select Reply_Content, Reply_User, Reply_Floor From Pellenex_Reply{table} Where Reply_TopicID={id} Order By ID"));
        Assert.StartsWith($"2|{authorName}|", forum.Scalar($"Select Topic_Reply, Topic_LastReplyUser, Topic_LastReplyTime From Pellenex_Topic Where ID={id}"));
        string[] after = forum.Sql($"Select Board_TotalReply From Pellenex_Board Where ID<3 Union All Select Total_Reply From Pellenex_Config Union All Select Table_Count From Pellenex_Table Where Table_Order={table}");
        Assert.Equal(before.Select(n => int.Parse(n) + 2), after.Select(int.Parse));
        Assert.Equal($"1|{Coins(forum, "Reg")[0] + Coins(forum, "Reply")[0]}|{Coins(forum, "Reg")[1] + Coins(forum, "Reply")[1]}",
            forum.User(name, "User_Reply, User_Coin, User_Point"));
    }

    [Fact]
    public void FileAttachedWhilePostingIsStoredLinkedToTheTopicAndDownloadedByMembersOnly()
    {
        var b = forum.Member(out string name);
        string answer = b.Upload("File_Upload.aspx?BoardID=2&TopicID=0&ReplyID=0&Action=发表主题", "note.txt", Encoding.UTF8.GetBytes("附件内容"));
        string link = Regex.Match(answer, @"\[file\](DownFile\.aspx\?BoardID=2&FileID=(\d+))\[/file\]").Groups[1].Value;
        Assert.Contains("上传成功", answer);
        string file = forum.Scalar($"Select Upload_FileName From Pellenex_Upload Where Upload_User='{name}'");
        Assert.StartsWith("upload_file/", file);
        Assert.Equal("附件内容", File.ReadAllText(Path.Combine(forum.Web, file)));

        string title = Fresh("t");
        string page = b.PostTopic(title, 2, 1, ("Topic_Content", $"见附件 [file]{link}[/file]"));
        Assert.Contains($"<a href=\"{link}\" target=\"_blank\">", page);
        Assert.Equal(forum.TopicID(title), forum.Scalar($"Select Upload_TopicID From Pellenex_Upload Where Upload_User='{name}'"));
        Assert.Equal("附件内容", forum.Member(out _).Get(link));
        Assert.Contains("你无权下载该附件", forum.Browser().Get(link));
    }

    // ---- rules and error paths ----

    [Fact]
    public void PostingRefusesGuestsPostsTooSoonGroupTopicsWithoutGroupsAndCoinsThatAreNoNumber()
    {
        Assert.Contains("alert('未登录')", forum.Browser().Get("Topic_Add.aspx?BoardID=2"));
        var b = forum.Member(out string name);
        b.PostTopic(Fresh("t"));
        Assert.Contains("秒内论坛不连续重复发贴", b.PostTopic(Fresh("t")));
        string id = forum.Scalar($"Select ID From Pellenex_Topic Where Topic_AddUser='{name}'");
        b.PostReply(id, "一");
        Assert.Contains("秒内论坛不连续重复回复", b.PostReply(id, "二"));

        var c = forum.Member(out string other_);
        Assert.Contains("alert('请选择至少一个可查看用户组')", c.PostTopic(Fresh("t"), 2, 3));
        Assert.Contains("string was not in a correct format", c.PostTopic(Fresh("t"), 2, 4, ("Topic_Coin", "七")));
        Assert.Equal(new[] { "1", "1", "0" }, forum.Sql($"Select Count(*) From Pellenex_Topic Where Topic_AddUser='{name}' Union All Select User_Reply From Pellenex_User Where User_Name='{name}' Union All Select Count(*) From Pellenex_Topic Where Topic_AddUser='{other_}'"));
    }

    [Fact]
    public void ReadingFollowsTheRightsOfEachTopicKind()
    {
        string Post(int kind, params (string, string)[] extra)
        {
            string title = Fresh("t");
            forum.Member(out _).PostTopic(title, 2, kind, extra);
            return title;
        }
        string mine = Post(3, ("D2", "6")), theirs = Post(3, ("D2", "1"), ("D2", "7")), coin = Post(4, ("Topic_Coin", "5")), reply = Post(5);
        string Url(string title) => $"Topic.aspx?BoardID=2&TopicID={forum.TopicID(title)}";
        var reader = forum.Member(out _);
        Assert.Contains("内容 " + mine, reader.Get(Url(mine)));
        Assert.Contains("你没有查看该贴子内容的权限", reader.Get(Url(theirs)));
        string page = reader.Get(Url(coin));
        Assert.Contains($"Topic_Buy.aspx?BoardID=2&TopicID={forum.TopicID(coin)}", page);
        Assert.DoesNotContain("内容 " + coin, page);
        Assert.Contains("需要回复才可以看查看", reader.Get(Url(reply)));
        Assert.Contains("内容 " + reply, reader.PostReply(forum.TopicID(reply), "看看"));

        var admin = forum.LoggedIn();
        Assert.Contains("内容 " + theirs, admin.Get(Url(theirs)));
        Assert.Contains("内容 " + coin, admin.Get(Url(coin)));
    }

    [Fact]
    public void PostedHtmlKeepsItsMarkupButNoScriptAndImageTagsKeepQuotesInTheirAttributes()
    {
        string title = Fresh("t");
        string page = forum.Member(out _).PostTopic(title, 2, 1, ("Topic_Content", "<b>粗体</b> <a href=\"http://example.org/\">链接</a> " +
            "<font color=red onclick=\"this.color=blue\">点我变蓝</font> <a href=\"javascript:history.back()\">返回</a> [img]images/boy.gif?alt=\"男孩\"[/img]"));
        Assert.Contains("<b>粗体</b> <a href=\"http://example.org/\">链接</a>", page);
        Assert.DoesNotContain("<font color=red onclick=", page);
        Assert.DoesNotContain("<a href=\"javascript:history", page);
        Assert.Contains("点我变蓝", page);
        Assert.Contains("<img src=\"images/boy.gif?alt=&quot;男孩&quot;\"", page);
    }

    [Fact]
    public void HiddenTopicIsMaskedAndLockedTopicRefusesRepliesSaveToThoseWithTheRight()
    {
        var author = forum.Member(out _);
        string title = Fresh("t");
        author.PostTopic(title);
        string id = forum.TopicID(title);
        forum.Sql($"Update Pellenex_Topic Set Topic_IsHide=1, Topic_IsLock=1 Where ID={id}");

        var member = forum.Member(out _);
        string page = member.Get($"Topic.aspx?BoardID=2&TopicID={id}");
        Assert.Contains("贴子被屏蔽", page);
        Assert.DoesNotContain("内容 " + title, page);
        Assert.Contains("主题为锁定状态，不允许回复", page);
        Assert.DoesNotContain("快速回复", page);
        Assert.Contains("主题为锁定状态，不允许回复", member.PostReply(id, "不行"));

        var admin = forum.LoggedIn();
        page = admin.Get($"Topic.aspx?BoardID=2&TopicID={id}");
        Assert.Contains("内容 " + title, page);
        Assert.Contains("快速回复", page);
        Assert.Contains("管理员回复", admin.PostReply(id, "管理员回复"));
        Assert.Equal("1", forum.Scalar($"Select Topic_Reply From Pellenex_Topic Where ID={id}"));
    }

    [Fact]
    public void UploadIsRefusedByTypeSizeAndTheGroupsDailyNumber()
    {
        var b = forum.Member(out string name);
        const string upload = "File_Upload.aspx?BoardID=2&TopicID=0&ReplyID=0&Action=发表主题";
        string form = b.Get(upload);
        int size = int.Parse(Regex.Match(form, "id=\"FileSize\">(\\d+)<").Groups[1].Value), number = int.Parse(Regex.Match(form, "id=\"FileNum\">(\\d+)<").Groups[1].Value);
        Assert.Contains("alert('不允放上传此类文件')", b.Upload(upload, "run.exe", [1]));
        Assert.Contains($"alert('文件大小超出限制{size}K')", b.Upload(upload, "big.zip", new byte[size * 1024 + 1]));
        for (int i = 0; i < number; i++)
            Assert.Contains("上传成功", b.Upload(upload, $"n{i}.txt", [1]));
        Assert.Contains($"alert('你今天已经上传了{number}个文件,不能再上传了')", b.Upload(upload, "last.txt", [1]));
        Assert.Equal(number.ToString(), forum.Scalar($"Select Count(*) From Pellenex_Upload Where Upload_User='{name}'"));
    }

    [Fact]
    public void BoardAndTopicPageByTheBoardsSettingsWithTopTopicsFirst()
    {
        var titles = new List<string>();
        for (int i = 0; i < 4; i++, Thread.Sleep(1100))
        {
            titles.Add(Fresh("t"));
            other.Member(out _).PostTopic(titles[^1], 3);
        }
        other.Sql($"Update Pellenex_Topic Set Topic_IsTop=1, Topic_Active=2 Where Topic_Title='{titles[0]}'");
        var guest = other.Browser();
        string first = guest.Get("Board.aspx?BoardID=3"), second = guest.Get("Board.aspx?BoardID=3&Page=2");
        Assert.Contains("版主: 版主甲&nbsp;&nbsp;版主乙", first);
        Assert.Contains("版规: 每页两篇", first);
        Assert.True(first.IndexOf(titles[0]) < first.IndexOf(titles[3]) && first.IndexOf(titles[3]) < first.IndexOf(titles[2]));
        Assert.DoesNotContain(titles[1], first);
        Assert.Contains(titles[1], second);
        Assert.DoesNotContain(titles[0], second);

        string id = other.TopicID(titles[3]);
        for (int i = 1; i <= 3; i++)
            other.Member(out _).PostReply(id, "楼层" + i, 3);
        string page = guest.Get($"Topic.aspx?BoardID=3&TopicID={id}");
        Assert.Contains("楼层2", page);
        Assert.DoesNotContain("楼层3", page);
        Assert.Contains("<input type=text name=Page", page);
        page = guest.Post($"Topic.aspx?BoardID=3&TopicID={id}", ("Page", "2"));
        Assert.Contains("楼层3", page);
        Assert.DoesNotContain("楼层2", page);
    }

    [Fact]
    public void LockedBoardTakesTopicsAndRepliesOnlyFromThoseWithTheRight()
    {
        var member = other.Member(out _);
        Assert.Contains("没有权限", member.Get("Topic_Add.aspx?BoardID=4"));
        Assert.Contains("没有权限", member.PostTopic(Fresh("t"), 4));
        var admin = other.LoggedIn();
        string title = Fresh("t");
        Assert.Contains("内容 " + title, admin.PostTopic(title, 4));
        string id = other.TopicID(title);
        Assert.Contains("没有权限", member.PostReply(id, "不行", 4));
        Assert.Equal("0", other.Scalar($"Select Count(*) From Pellenex_Topic Where Topic_BoardID=4 And Topic_AddUser<>'admin'"));
        Assert.Equal("0", other.Scalar($"Select Topic_Reply From Pellenex_Topic Where ID={id}"));
    }

    [Fact]
    public void BoardsHideFromGroupsLimitTheKindsAndHoldTopicsForApproval()
    {
        Assert.Contains("你无权访问该版面", other.Browser().Get("Board.aspx?BoardID=6"));
        var member = other.Member(out _);
        Assert.Contains("版面6", member.Get("Board.aspx?BoardID=6"));
        string form = member.Get("Topic_Add.aspx?BoardID=6");
        Assert.Contains("<option value=1 selected>", form);
        Assert.DoesNotContain("<option value=2>", form);
        Assert.DoesNotContain("<option value=3>", form);
        Assert.Contains("没有权限", member.Get("Topic_Add.aspx?BoardID=6&Action=2"));
        Assert.Contains("没有权限", member.Get("Topic_Add.aspx?BoardID=6&Action=3"));

        string title = Fresh("t");
        Assert.Contains("内容 " + title, member.PostTopic(title, 5));
        string id = other.TopicID(title);
        Assert.Equal("0", other.Scalar($"Select Topic_IsConfirm From Pellenex_Topic Where ID={id}"));
        Assert.Contains(title, member.Get("Board.aspx?BoardID=5"));
        var reader = other.Member(out _);
        Assert.DoesNotContain(title, reader.Get("Board.aspx?BoardID=5"));
        Assert.Contains("数据不存在", reader.Get($"Topic.aspx?BoardID=5&TopicID={id}"));
    }

    // ---- helpers ----

    /// <summary>The coins and points the forum's settings give for "Reg", "Topic" or "Reply".</summary>
    static int[] Coins(Forum f, string what) => f.Ints($"Select {what}_Coin, {what}_Point From Pellenex_Config");
}
