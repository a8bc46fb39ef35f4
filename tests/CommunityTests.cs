using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Xunit;

namespace Pellenex.Tests;

/// <summary>Messages, favourites, friends, who is online, topic and member lists, search, RSS, embedding, board masters' pages.</summary>
[Collection("forum")]
public class CommunityTests(Forum forum)
{
    [Fact]
    public void MessagesAreSentReadAndDeletedFromEachBox()
    {
        var alice = forum.Member(out string a);
        var bob = forum.Member(out string b);
        Assert.Contains($"name=Msg_To size=20 value=\"{b}\"", alice.Get("User_MsgSend.aspx?Name=" + b));
        string[] ids = new[] { "一", "二" }.Select(n =>
        {
            string title = Fresh("问候" + n);
            Assert.Equal("操作成功", Alert(alice.Post("User_MsgSend.aspx?Action=Save", ("Msg_To", b), ("Msg_Title", title), ("Msg_Content", "正文" + n))));
            return forum.Scalar($"Select ID From Pellenex_Message Where Msg_Title='{title}' And Msg_From='{a}' And Msg_To='{b}' And Msg_Read='未读'");
        }).ToArray();
        Assert.Contains("我的收件箱(<font color=#FF0000>2<", bob.Get("Board.aspx?BoardID=2"));
        string inbox = bob.Get("User_Msg.aspx?Action=Recieve");
        Assert.All(ids, id => Assert.Contains($"<input type=checkbox name=MsgSelect value={id}>", inbox));
        Assert.Contains("正文一", bob.Get($"User_MsgRead.aspx?ID={ids[0]}&Action=Recieve"));
        Assert.Equal("已读", forum.Scalar($"Select Msg_Read From Pellenex_Message Where ID={ids[0]}"));
        Assert.Contains("我的收件箱(<font color=#FF0000>1<", bob.Get("Board.aspx?BoardID=2"));
        Assert.Contains("收件人: " + b, alice.Get($"User_MsgRead.aspx?ID={ids[1]}&Action=Send"));
        Assert.Equal("未读", forum.Scalar($"Select Msg_Read From Pellenex_Message Where ID={ids[1]}"));

        Assert.Equal("删除成功", Alert(bob.Post("User_Msg.aspx?Action=Del", ("Action", "Recieve"), ("MsgSelect", ids[0]), ("MsgSelect", ids[1]))));
        Assert.DoesNotContain("name=MsgSelect", bob.Get("User_Msg.aspx?Action=Recieve"));
        string outbox = alice.Get("User_Msg.aspx?Action=Send");
        Assert.All(ids, id => Assert.Contains($"User_MsgRead.aspx?ID={id}&Action=Send", outbox));
        alice.Post("User_Msg.aspx?Action=Del", ("Action", "Send"), ("MsgSelect", ids[0]));
        Assert.Equal([ids[1]], forum.Sql($"Select ID From Pellenex_Message Where ID In ({ids[0]},{ids[1]})"));
    }

    [Fact]
    public void MessagesAreRefusedWithoutAKnownRecipientATitleOrOwnership()
    {
        var alice = forum.Member(out string a);
        forum.Member(out string b);
        var carol = forum.Member(out _);
        Assert.Equal("操作失败", Alert(alice.Post("User_MsgSend.aspx?Action=Save", ("Msg_To", "nobody" + b), ("Msg_Title", "t"), ("Msg_Content", "c"))));
        Assert.Equal("操作失败", Alert(alice.Post("User_MsgSend.aspx?Action=Save", ("Msg_To", b), ("Msg_Title", " "), ("Msg_Content", "c"))));
        Assert.Empty(forum.Sql($"Select ID From Pellenex_Message Where Msg_From='{a}'"));
        alice.Post("User_MsgSend.aspx?Action=Save", ("Msg_To", b), ("Msg_Title", "私信"), ("Msg_Content", "只给收件人看"));
        string id = forum.Scalar($"Select ID From Pellenex_Message Where Msg_From='{a}'");
        string page = carol.Get($"User_MsgRead.aspx?ID={id}&Action=Send");
        Assert.Contains("数据不存在", page);
        Assert.DoesNotContain("只给收件人看", page);
        Assert.Contains("参数错误", carol.Get("User_Msg.aspx?Action=Other"));
        Assert.Equal("请选择要操作的记录", Alert(carol.Post("User_Msg.aspx?Action=Del", ("Action", "Recieve"))));
    }

    [Fact]
    public void OutboxPagesStayInTheOutbox()
    {
        var alice = forum.Member(out _);
        var bob = forum.Member(out string b);
        for (int i = 1; i <= 21; i++)
            alice.Post("User_MsgSend.aspx?Action=Save", ("Msg_To", b), ("Msg_Title", "第" + i + "封"), ("Msg_Content", "c"));
        string link = Regex.Match(alice.Get("User_Msg.aspx?Action=Send"), @"href=(\?[^>]*Page=2)>").Groups[1].Value;
        string second = alice.Get("User_Msg.aspx" + link);
        Assert.Contains("发件箱管理", second);
        Assert.Contains(">第1封<", second);
        Assert.DoesNotContain(">第21封<", second);
        Assert.Contains(">第1封<", bob.Get("User_Msg.aspx?Action=Recieve&Page=2"));
    }

    [Fact]
    public void FavouritesAreAddedFromATopicListedAndDeleted()
    {
        var reader = forum.Member(out string name);
        string t1 = forum.Post(forum.Member(out _), Fresh("收藏一")), t2 = forum.Post(forum.Member(out _), Fresh("收藏二"));
        Assert.Contains("User_Favorite.aspx?Action=Add&ID=" + t1, reader.Get($"Topic.aspx?BoardID=2&TopicID={t1}"));
        Assert.Equal("操作成功", Alert(reader.Get("User_Favorite.aspx?Action=Add&ID=" + t1)));
        Assert.Equal("操作成功", Alert(reader.Get("User_Favorite.aspx?Action=Add&ID=" + t2)));
        string list = reader.Get("User_Favorite.aspx");
        Assert.Contains($"name=TopicSelect value={t1}>", list);
        Assert.Contains($"Topic.aspx?BoardID=2&TopicID={t2}>", list);
        Assert.Equal("删除成功", Alert(reader.Post("User_Favorite.aspx?Action=Del", ("TopicSelect", t1))));
        Assert.Equal(t2, forum.User(name, "User_Favorite"));
        Assert.DoesNotContain($"name=TopicSelect value={t1}>", reader.Get("User_Favorite.aspx"));
    }

    [Fact]
    public void FriendsAreAddedListedAndDeleted()
    {
        var me = forum.Member(out string name);
        forum.Member(out string f1);
        forum.Member(out string f2);
        string id1 = forum.UserID(f1), id2 = forum.UserID(f2);
        Assert.Contains("User_Friend.aspx?Action=Add&Name=" + f1, me.Get("User_Info.aspx?Name=" + f1));
        Assert.Equal("操作成功", Alert(me.Get("User_Friend.aspx?Action=Add&Name=" + f1)));
        Assert.Equal("操作成功", Alert(me.Get("User_Friend.aspx?Action=Add&Name=" + f2)));
        string list = me.Get("User_Friend.aspx");
        Assert.Contains($"name=FriendSelect value={id1}>", list);
        Assert.Contains($"User_Info.aspx?Name={f2}>{f2}</a>", list);
        Assert.Equal("删除成功", Alert(me.Post("User_Friend.aspx?Action=Del", ("FriendSelect", id2))));
        Assert.Equal(id1, forum.User(name, "User_Friend"));
        Assert.DoesNotContain(f2, me.Get("User_Friend.aspx"));
    }

    [Fact]
    public void FavouritesAndFriendsRefuseDuplicatesOneselfAndWhatDoesNotExist()
    {
        var me = forum.Member(out string name);
        forum.Member(out string friend);
        string topic = forum.Post(forum.Member(out _), Fresh("重复"));
        me.Get("User_Favorite.aspx?Action=Add&ID=" + topic);
        Assert.Equal("你已经收藏了此贴子", Alert(me.Get("User_Favorite.aspx?Action=Add&ID=" + topic)));
        Assert.Equal("数据不存在", Alert(me.Get("User_Favorite.aspx?Action=Add&ID=99999")));
        me.Get("User_Friend.aspx?Action=Add&Name=" + friend);
        Assert.Equal("该用友已经存在", Alert(me.Get("User_Friend.aspx?Action=Add&Name=" + friend)));
        Assert.Equal("操作失败", Alert(me.Get("User_Friend.aspx?Action=Add&Name=" + name)));
        Assert.Equal("数据不存在", Alert(me.Get("User_Friend.aspx?Action=Add&Name=nobody" + name)));
        Assert.Equal([topic + "|" + forum.UserID(friend)], forum.Sql($"Select User_Favorite,User_Friend From Pellenex_User Where User_Name='{name}'"));
    }

    [Fact]
    public void WhoIsOnlineShowsWhereMembersAreAndTheIPOnlyToStaff()
    {
        var member = forum.Member(out string name);
        member.Get("Board.aspx?BoardID=2");
        string board = member.Get("User_Online.aspx?BoardID=2");
        Assert.Contains("默认版面--在线用户列表", board);
        Assert.Matches($"<td><a href=User_Info.aspx\\?Name={name}>{name}</a></td><td><a href=\"Board.aspx\\?BoardID=2\">[^<]*</a></td><td>[^<]*</td><td></td>", board);
        Assert.Contains($">{name}</a>", member.Get("User_Online.aspx"));
        member.Get("Index.aspx");
        Assert.DoesNotContain($">{name}</a>", member.Get("User_Online.aspx?BoardID=2"));

        var admin = Staff.Admin(forum);
        admin.Get("Board.aspx?BoardID=2");
        Assert.Matches("<td><a href=User_Info.aspx\\?Name=admin>admin</a></td><td>.*</td><td>[^<]*</td><td>127.0.0.1</td>", admin.Get("User_Online.aspx?BoardID=2"));

        string spaced = Fresh("Mary Ann ");
        forum.Member(spaced).Get("Board.aspx?BoardID=2");
        string link = Regex.Match(admin.Get("User_Online.aspx?BoardID=2"), $"<a href=[^>]*>{spaced}</a>").Value;
        Assert.Contains(spaced, admin.Get(Attr(link, "href")));

        // the home page's list links each member to the profile, whatever the name
        string obrien = Fresh("o'b");
        Assert.Equal("注册成功", Alert(forum.Browser().Register(obrien)));
        var other = forum.LoggedIn(obrien, "secret1");
        link = Regex.Match(other.Get("Index.aspx"), $"<a [^>]*target=_blank[^>]*>{obrien}</a>").Value;
        Assert.Equal("User_Info.aspx?Name=" + obrien, Uri.UnescapeDataString(Attr(link, "href")));
        Assert.DoesNotContain("数据不存在", other.Get(Attr(link, "href")));
    }

    [Fact]
    public void AMembersTopicsAreListed()
    {
        var author = forum.Member(out string name);
        string mine = forum.Post(author, Fresh("我的"));
        string other = forum.Post(forum.Member(out _), Fresh("别人的"));
        string page = forum.Member(out _).Get("User_Topic.aspx?Name=" + name);
        Assert.Contains(name + " 发表的主题", page);
        Assert.Contains($"TopicID={mine}>", page);
        Assert.DoesNotContain($"TopicID={other}>", page);
        Assert.Contains($"TopicID={mine}>", author.Get("User_Topic.aspx"));
    }

    [Fact]
    public void NewestHottestAndDigestTopicsAreListed()
    {
        var master = Staff.Master(forum).Browser;
        var reader = forum.Member(out _);
        string good = forum.Post(forum.Member(out _), Fresh("精华")), plain = forum.Post(forum.Member(out _), Fresh("普通"));
        for (int i = 0; i < 3; i++) reader.Get($"Topic.aspx?BoardID=2&TopicID={good}");
        Assert.Equal("操作成功", Alert(master.Post($"Topic_Edit.aspx?Action=Good&BoardID=2&TopicID={good}&Page=1", ("Action", "Save"), ("GoodReason", "好贴"), ("IsMsg", "ON"))));

        var newest = Community.Topics(reader.Get("Bbs_Topic.aspx?Action=New&BoardID=2"));
        Assert.Equal((plain, 1), newest[0]);
        Assert.Equal(newest.Select(t => int.Parse(t.ID)).OrderDescending(), newest.Select(t => int.Parse(t.ID)));
        Assert.DoesNotContain(Community.Topics(reader.Get("Bbs_Topic.aspx?Action=New&BoardID=1")), t => t.ID == plain);

        var hot = Community.Topics(reader.Get("Bbs_Topic.aspx?Action=Hot"));
        Assert.Equal(hot.Select(t => t.Clicks).OrderDescending(), hot.Select(t => t.Clicks));
        Assert.Equal(forum.Scalar("Select Max(Topic_Click) From Pellenex_Topic"), hot[0].Clicks.ToString());

        var digest = Community.Topics(reader.Get("Bbs_Topic.aspx?Action=Good&BoardID=2"));
        Assert.Contains((good, 4), digest);
        Assert.DoesNotContain(digest, t => t.ID == plain);
        Assert.Equal(digest.Count, digest.Count(t => forum.Scalar($"Select Topic_IsGood From Pellenex_Topic Where ID={t.ID}") == "1"));
    }

    [Fact]
    public void MembersAreRankedByRegistrationPointsAndCoins()
    {
        forum.Post(forum.Member(out _), Fresh("积分"));
        forum.Member(out string newest);
        var guest = forum.Browser();
        var rows = Regex.Matches(guest.Get("Bbs_User.aspx?Action=New"), @"Name=([^>]+)>[^<]*</a> <a");
        Assert.Equal(newest, rows[0].Groups[1].Value);
        foreach (var (action, column, field) in new[] { ("Point", 3, "User_Point"), ("Coin", 4, "User_Coin") })
        {
            var values = Regex.Matches(guest.Get("Bbs_User.aspx?Action=" + action), @"短信</a></td><td>(\d+)</td><td>(\d+)</td><td>(\d+)</td><td>(\d+)</td>")
                .Select(m => int.Parse(m.Groups[column].Value)).ToList();
            Assert.Equal(values.OrderDescending(), values);
            Assert.Equal(forum.Scalar($"Select Max({field}) From Pellenex_User"), values[0].ToString());
        }
    }

    [Fact]
    public void SearchFindsTopicsByTitleOrAuthorInAllBoardsOrOne()
    {
        var author = forum.Member(out string name);
        string word = Fresh("搜索");
        string topic = forum.Post(author, word + " 标题");
        var guest = forum.Browser();
        string form = guest.Get("Bbs_Search.aspx");
        Assert.Contains("<form method=get action=Bbs_SearchResult.aspx>", form);
        Assert.Contains("<option value=2>", form);
        Assert.Equal([(topic, 1)], Community.Topics(guest.Get($"Bbs_SearchResult.aspx?KeyWord={word}&SearchType=0&BoardID=0")));
        Assert.Equal([(topic, 1)], Community.Topics(guest.Get($"Bbs_SearchResult.aspx?KeyWord={name}&SearchType=1&BoardID=2")));
        Assert.Contains("没有数据", guest.Get($"Bbs_SearchResult.aspx?KeyWord={name}&SearchType=1&BoardID=1"));
        Assert.Contains("没有数据", guest.Get($"Bbs_SearchResult.aspx?KeyWord={name}&SearchType=0&BoardID=0"));
    }

    [Fact]
    public void SearchResultsArePaged()
    {
        string word = Fresh("翻页");
        var ids = Enumerable.Range(1, 21).Select(i => forum.Post(forum.Member(out _), word + " " + i)).ToList();
        var guest = forum.Browser();
        string first = guest.Get($"Bbs_SearchResult.aspx?KeyWord={word}&SearchType=0&BoardID=2");
        Assert.Equal(20, Community.Topics(first).Count);
        string link = Regex.Match(first, @"href=(\?[^>]*Page=2)>").Groups[1].Value;
        Assert.Equal([(ids[0], 1)], Community.Topics(guest.Get("Bbs_SearchResult.aspx" + link)));
    }

    [Fact]
    public void ListsAndSearchRefuseAnUnknownKind()
    {
        var guest = forum.Browser();
        Assert.Contains("参数错误", guest.Get("Bbs_Topic.aspx?Action=Old"));
        Assert.Contains("参数错误", guest.Get("Bbs_Topic.aspx"));
        Assert.Contains("参数错误", guest.Get("Bbs_User.aspx?Action=Age"));
        Assert.Equal("参数错误", Alert(guest.Get("Bbs_SearchResult.aspx?KeyWord=a&SearchType=2&BoardID=0")));
    }

    [Fact]
    public void RssListsTheNewestTopicsInTheEncodingItDeclares()
    {
        string title = Fresh("订阅的主题");
        string id = forum.Post(forum.Member(out string name), title);
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        var rss = new XmlDocument();
        rss.Load(new MemoryStream(forum.Browser().Bytes("Rss.aspx")));
        Assert.Equal("gb2312", ((XmlDeclaration)rss.FirstChild).Encoding);
        Assert.Contains("佩勒内克斯论坛", rss.SelectSingleNode("/rss/channel/title").InnerText);
        var item = rss.SelectSingleNode("/rss/channel/item");
        Assert.Equal(title, item["title"].InnerText);
        Assert.Equal(name, item["author"].InnerText);
        Assert.Equal("内容 " + title, item["description"].InnerText);
        Assert.EndsWith($"/Topic.aspx?BoardID=2&TopicID={id}", item["link"].InnerText);
        rss.Load(new MemoryStream(forum.Browser().Bytes("Rss.aspx?lang=zh&from=news/today")));
        Assert.Equal(forum.Url("Topic.aspx?BoardID=2&TopicID=" + id), rss.SelectSingleNode("/rss/channel/item/link").InnerText);
    }

    [Fact]
    public void QuoteWritesTheTopicsItsParametersAskFor()
    {
        var master = Staff.Master(forum).Browser;
        string title = Fresh("引用标题");
        string good = forum.Post(forum.Member(out string name), title);
        master.Post($"Topic_Edit.aspx?Action=Good&BoardID=2&TopicID={good}&Page=1", ("Action", "Save"), ("GoodReason", "好贴"), ("IsMsg", "ON"));
        string plain = forum.Post(forum.Member(out _), Fresh("最新"));
        var site = forum.Browser();
        Assert.Equal($"document.write(\"· <a href=http://example.com/bbs/Topic.aspx?BoardID=2&TopicID={good} target=_top>引用标题</a>&nbsp;-{name}<br>\");\n",
            site.Get("Bbs_Quote.aspx?BoardID=2&Num=1&Length=4&Type=3&IsUser=1&IsTime=0&BbsPath=http://example.com/bbs&Target=_top&List=" + Uri.EscapeDataString("· ")));
        var lines = site.Get("Bbs_Quote.aspx?BoardID=0&Num=2&Length=50&Type=0&IsUser=0&IsTime=1&BbsPath=&Target=_blank&List=").Split('\n', StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(2, lines.Length);
        Assert.Matches($"^document.write\\(\"<a href=Topic.aspx\\?BoardID=2&TopicID={plain} target=_blank>最新[0-9a-f]+</a>\\([^)]+\\)<br>\"\\);$", lines[0]);
        Assert.Equal("参数错误", site.Get("Bbs_Quote.aspx?BoardID=2&Num=1"));
        string path = Fresh("目录 C:\\");
        string newest = forum.Post(forum.Member(out _), path);
        Assert.Equal($"document.write(\"<a href=http://example.com/my%20bbs/Topic.aspx?BoardID=2&TopicID={newest} target=_blank>{path.Replace("\\", "\\\\")}</a><br>\");\n",
            site.Get("Bbs_Quote.aspx?BoardID=0&Num=1&Length=50&Type=0&IsUser=0&IsTime=0&Target=_blank&List=&BbsPath=" + Uri.EscapeDataString("http://example.com/my bbs")));
    }

    [Fact]
    public void MasterLocksHidesMovesAndDeletesTopicsInBulk()
    {
        var master = Staff.Master(forum).Browser;
        var author = forum.Member(out string name);
        string a = forum.Post(author, Fresh("批量甲")), b = forum.Post(forum.Member(out _), Fresh("批量乙"));
        Assert.Contains($"<input type=checkbox name=TopicID value={a}>", master.Get("Board_Manage.aspx?BoardID=2"));
        string State() => string.Join(" ", forum.Sql($"Select Topic_IsLock||Topic_IsHide||Topic_BoardID||Topic_IsDel From Pellenex_Topic Where ID In ({a},{b}) Order By ID"));
        void Do(string action, string expected, params string[] ids)
        {
            var fields = ids.Select(id => ("TopicID", id)).Append(("Action", action)).Append(("MoveID", "1")).ToArray();
            Assert.Equal("操作成功", Alert(master.Post("Board_Manage.aspx?BoardID=2&Page=1", fields)));
            Assert.Equal(expected, State());
        }
        Do("lock", "1020 1020", a, b);
        Do("hide", "1120 1120", a, b);
        Do("dellock", "0120 1120", a);
        Do("delhide", "0020 1020", a, b);
        string[] counts = forum.Sql("Select Board_TopicCount From Pellenex_Board Where ID In (1,2) Order By ID");
        Do("move", "0020 1010", b);
        Assert.Equal("1", forum.Scalar($"Select Topic_BoardID From Pellenex_Content Where ID={b}"));
        Assert.Equal([int.Parse(counts[0]) + 1 + "", int.Parse(counts[1]) - 1 + ""], forum.Sql("Select Board_TopicCount From Pellenex_Board Where ID In (1,2) Order By ID"));
        Do("del", "0021 1010", a);
        Assert.Equal("1", forum.User(name, "User_TopicDel"));
        string Totals() => string.Join(" ", forum.Sql("Select Board_TopicCount||'|'||Board_TotalTopic From Pellenex_Board Where ID In (1,2) Order By ID")) + " " + forum.Scalar("Select Total_Topic From Pellenex_Config");
        string totals = Totals();
        Do("del", "0021 1010", a); // the same request sent again
        Assert.Equal("1", forum.User(name, "User_TopicDel"));
        Assert.Equal(totals, Totals());
        Assert.DoesNotContain($"name=TopicID value={a}>", master.Get("Board_Manage.aspx?BoardID=2"));
        Assert.Equal("请选择要操作的记录", Alert(master.Post("Board_Manage.aspx?BoardID=2&Page=1", ("Action", "lock"), ("MoveID", "1"))));
    }

    [Fact]
    public void MasterApprovesOrDeletesPendingTopics()
    {
        var master = Staff.Master(forum).Browser;
        string kept, dropped;
        forum.Sql("Update Pellenex_Board Set Board_NeedConfirm=1 Where ID=2");
        try
        {
            kept = forum.Post(forum.Member(out _), Fresh("待审甲"));
            dropped = forum.Post(forum.Member(out _), Fresh("待审乙"));
        }
        finally
        {
            forum.Sql("Update Pellenex_Board Set Board_NeedConfirm=0 Where ID=2");
        }
        Assert.Equal(["0", "0"], forum.Sql($"Select Topic_IsConfirm From Pellenex_Topic Where ID In ({kept},{dropped})"));
        string pending = master.Get("Board_Confirm.aspx?BoardID=2");
        Assert.Contains($"<input type=checkbox name=TopicID value={kept}>", pending);
        Assert.Contains($"<input type=checkbox name=TopicID value={dropped}>", pending);
        Assert.DoesNotContain($"value={kept}>", master.Get("Board_Manage.aspx?BoardID=2"));

        Assert.Equal("操作成功", Alert(master.Post("Board_Confirm.aspx?BoardID=2&Page=1", ("TopicID", kept), ("Action", "confirm"))));
        Assert.Equal("操作成功", Alert(master.Post("Board_Confirm.aspx?BoardID=2&Page=1", ("TopicID", dropped), ("Action", "del"))));
        Assert.Equal(["1|0", "0|1"], forum.Sql($"Select Topic_IsConfirm||'|'||Topic_IsDel From Pellenex_Topic Where ID In ({kept},{dropped}) Order By ID"));
        string Totals() => forum.Scalar("Select Board_TopicCount||'|'||Board_TotalTopic From Pellenex_Board Where ID=2") + " " + forum.Scalar("Select Total_Topic From Pellenex_Config");
        string totals = Totals();
        Assert.Equal("操作成功", Alert(master.Post("Board_Confirm.aspx?BoardID=2&Page=1", ("TopicID", dropped), ("Action", "del")))); // sent again
        Assert.Equal(totals, Totals());
        string after = master.Get("Board_Confirm.aspx?BoardID=2");
        Assert.DoesNotContain($"value={kept}>", after);
        Assert.DoesNotContain($"value={dropped}>", after);
        Assert.Contains($"value={kept}>", master.Get("Board_Manage.aspx?BoardID=2"));
    }

    [Fact]
    public void BoardLogListsTheMastersActions()
    {
        var (master, masterName) = Staff.Master(forum);
        string topic = forum.Post(forum.Member(out _), Fresh("日志"));
        master.Post("Board_Manage.aspx?BoardID=2&Page=1", ("TopicID", topic), ("Action", "hide"), ("MoveID", "1"));
        string log = master.Get("Board_Log.aspx?BoardID=2");
        Assert.Contains("默认版面</a> 管理日志", log);
        Assert.Contains($"<tr><td>批量屏蔽</td><td></td><td>{masterName}</td>", log);
    }

    [Fact]
    public void MembersWhoAreNotMastersAreRefusedTheMastersPages()
    {
        var (master, masterName) = Staff.Master(forum);
        var member = forum.Member(out _);
        string topic = forum.Post(member, Fresh("非版主"));
        master.Post("Board_Manage.aspx?BoardID=2&Page=1", ("TopicID", topic), ("Action", "lock"), ("MoveID", "1"));
        Assert.Contains("没有权限", member.Get("Board_Manage.aspx?BoardID=2"));
        Assert.Contains("没有权限", member.Post("Board_Manage.aspx?BoardID=2&Page=1", ("TopicID", topic), ("Action", "dellock"), ("MoveID", "1")));
        Assert.Contains("没有权限", member.Post("Board_Confirm.aspx?BoardID=2&Page=1", ("TopicID", topic), ("Action", "del")));
        Assert.Equal("1|0", forum.Scalar($"Select Topic_IsLock||'|'||Topic_IsDel From Pellenex_Topic Where ID={topic}"));
        string log = member.Get("Board_Log.aspx?BoardID=2");
        Assert.Contains("<tr><td>批量锁定</td><td></td><td>保密</td>", log);
        Assert.DoesNotContain($"<td>{masterName}</td>", log);
    }

    [Fact]
    public void AMasterOfTheCategoryManagesTheBoardsInIt()
    {
        var master = forum.Member(out string name);
        string topic = forum.Post(master, Fresh("分类版主"));
        Assert.Contains("没有权限", master.Get("Board_Manage.aspx?BoardID=2"));
        Staff.Appoint(forum, name, 1, topic);
        Assert.Contains($"name=TopicID value={topic}>", master.Get("Board_Manage.aspx?BoardID=2"));
        Assert.Equal("操作成功", Alert(master.Post("Board_Manage.aspx?BoardID=2&Page=1", ("TopicID", topic), ("Action", "lock"), ("MoveID", "1"))));
        Assert.Equal("1", forum.Scalar($"Select Topic_IsLock From Pellenex_Topic Where ID={topic}"));
    }

    [Fact]
    public void GuestsAreSentToLogIn()
    {
        var guest = forum.Browser();
        foreach (string page in new[] { "User_Msg.aspx", "User_MsgSend.aspx", "User_MsgRead.aspx?ID=1&Action=Recieve", "User_Favorite.aspx", "User_Friend.aspx",
                     "User_Topic.aspx?Name=admin", "Board_Manage.aspx?BoardID=2", "Board_Confirm.aspx?BoardID=2", "Board_Log.aspx?BoardID=2" })
            Assert.Equal("未登录", Alert(guest.Get(page)));
    }
}

static class Community
{
    /// <summary>Posts a topic on Topic_Add.aspx in a fresh session of the member (the forum takes one topic per session every Topic_PerTime seconds), then is taken to the topic: one click.</summary>
    public static string Post(this Forum forum, Browser member, string title, int board = 2)
    {
        var again = forum.Browser();
        var site = new Uri(forum.Url(""));
        again.Cookies.Add(site, member.Cookies.GetCookies(site)["Pellenex"]);
        again.PostTopic(title, board);
        string id = forum.TopicID(title);
        Assert.NotNull(id);
        return id;
    }

    /// <summary>The topic rows of a list page: topic ID and clicks.</summary>
    public static List<(string ID, int Clicks)> Topics(string page) =>
        Regex.Matches(page, @"TopicID=(\d+)>.*?</td><td><a href=User_Info[^<]*</a></td><td>\d+</td><td>(\d+)</td>")
            .Select(m => (m.Groups[1].Value, int.Parse(m.Groups[2].Value))).ToList();
}

/// <summary>The administrator, and a member the administrator made master of board 2.</summary>
static class Staff
{
    static Browser admin;
    static (Browser Browser, string Name) master;

    public static Browser Admin(Forum forum)
    {
        if (admin == null)
        {
            var browser = forum.LoggedIn();
            Assert.Contains("欢迎你：admin", browser.Get("User_Msg.aspx"));
            admin = browser;
        }
        return admin;
    }

    public static (Browser Browser, string Name) Master(Forum forum)
    {
        if (master.Browser == null)
        {
            var browser = forum.Member(out string name);
            Appoint(forum, name, 2, forum.Post(browser, Fresh("版主")));
            master = (browser, name);
        }
        return master;
    }

    /// <summary>
    /// The admin board pages are not part of this area: the master is written into Board_Master as Admin_BoardAdd does,
    /// then the forum's cached board list is rebuilt by a page that does it, the administrator moving a topic within its board in Board_Manage.
    /// </summary>
    public static void Appoint(Forum forum, string name, int board, string topicOfBoard2)
    {
        forum.Sql($"Update Pellenex_Board Set Board_Master=Coalesce(NullIf(Board_Master,''),'|')||'{name}|' Where ID={board}");
        forum.Sql($"Update Pellenex_User Set User_Level='版主',User_GroupType=1,User_GroupID=(Select ID From Pellenex_Group Where Group_Name='版主') Where User_Name='{name}'");
        Assert.Equal("操作成功", Alert(Admin(forum).Post("Board_Manage.aspx?BoardID=2&Page=1", ("TopicID", topicOfBoard2), ("Action", "move"), ("MoveID", "2"))));
    }
}
