using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Pellenex.Tests;

/// <summary>Editing and deleting topics and replies, the moderator actions, votes and paid topics (issue 5, jobs 5-8).</summary>
[Collection("forum")]
public class ModerationTests(Forum forum)
{
    // ---- job 5: one's own topic

    [Fact]
    public void AuthorEditsThenDeletesOwnTopic()
    {
        var alice = forum.Member(out string a);
        var bob = forum.Member(out _);
        string id = Post(alice, Fresh("topic"));
        Reply(bob, id, "a reply");
        string edited = Fresh("edited");
        Assert.Equal("修改成功", Alert(alice.Submit(Link(alice.Get(TopicUrl(id)), "Topic_Edit.aspx?Action=Edit&"), ("Topic_Title", edited), ("Topic_Content", "new body"))));
        Assert.Equal($"{edited}|new body|{a}", forum.Scalar($"Select A.Topic_Title,B.Topic_Content,A.Topic_EditUser From Pellenex_Topic A Inner Join Pellenex_Content B On A.ID=B.ID Where A.ID={id}"));
        Assert.Contains("编辑过文章", bob.Get(TopicUrl(id)));

        int[] counts = Counts(), purse = Purse(a), fine = forum.Ints("Select Topic_DelCoin,Topic_DelPoint From Pellenex_Config");
        string del = Link(alice.Get(TopicUrl(id)), "Topic_Edit.aspx?Action=Del&"), form = alice.Get(del);
        Assert.Matches("name=Topic_DelCoin[^>]*readonly", form);
        Assert.Equal("删除成功", Alert(alice.Submit(del, form, ("DelReason", "no longer needed"))));
        Assert.Equal("1|1", forum.Scalar($"Select T.Topic_IsDel,R.Reply_IsDel From Pellenex_Topic T, Pellenex_Reply1 R Where T.ID={id} And R.Reply_TopicID={id}"));
        Assert.Equal(counts.Select(n => n - 1), Counts());
        Assert.Equal(new[] { purse[0] + fine[0], purse[1] + fine[1] }, Purse(a));
        Assert.Equal("数据不存在", Alert(alice.Submit(del, form, ("DelReason", "no longer needed")))); // sent again
        Assert.Equal(counts.Select(n => n - 1), Counts());
        Assert.Equal(new[] { purse[0] + fine[0], purse[1] + fine[1] }, Purse(a));
        Assert.Contains("no longer needed", Message(a, "[系统消息]你有主题被删除"));
        Assert.DoesNotContain(edited, bob.Get("Board.aspx?BoardID=2"));
        foreach (string list in new[] { "Bbs_Topic.aspx?Action=New&BoardID=0", "User_Topic.aspx?Name=" + a, $"Bbs_SearchResult.aspx?KeyWord={edited}&SearchType=0&BoardID=0", "Rss.aspx" })
            Assert.DoesNotMatch($@"TopicID={id}\D", bob.Get(list));
    }

    [Fact]
    public void OnlyTheAuthorMayEditOrDeleteATopicAndOnlyModeratorsMayManageIt()
    {
        var alice = forum.Member(out _);
        var bob = forum.Member(out _);
        string title = Fresh("rights"), id = Post(alice, title);
        string[] manage = { "Good", "DelGood", "Move", "MainTop", "Top", "DelTop", "Lock", "DelLock", "Hide", "DelHide" };
        foreach (string action in manage.Append("Edit").Append("Del"))
            Assert.Equal("没有权限", Alert(bob.Get(Edit(action, id))));
        Assert.Equal("没有权限", Alert(bob.Post(Edit("Edit", id), ("Action", "Save"), ("Topic_Title", "taken"), ("Topic_Content", "x"), ("Topic_Type", "1"), ("Topic_State", ""))));
        Assert.Equal("没有权限", Alert(bob.Post(Edit("Del", id), ("Action", "Save"), ("DelReason", "x"))));
        foreach (string action in manage)
            Assert.Equal("没有权限", Alert(alice.Get(Edit(action, id))));
        Assert.Equal($"{title}|0|0|0|0|0|2", forum.Scalar($"Select Topic_Title,Topic_IsDel,Topic_IsGood,Topic_Active,Topic_IsLock,Topic_IsHide,Topic_BoardID From Pellenex_Topic Where ID={id}"));
        Assert.Equal("未登录", Alert(forum.Browser().Get(Edit("Edit", id))));
        Assert.Equal("数据不存在", Alert(alice.Get(Edit("Edit", "999999"))));
    }

    [Fact]
    public void AuthorsMayStillEditButNoLongerDeleteAfterTheirGroupsDays()
    {
        // 新手上路 may edit a topic for 10 days and a reply for 300, and delete either for 2
        var alice = forum.Member(out _);
        var bob = forum.Member(out _);
        string id = Post(alice, Fresh("old"));
        Reply(bob, id, "an old reply");
        string reply = ReplyID(id);
        forum.Sql($"Update Pellenex_Topic Set Topic_AddTime=datetime(Topic_AddTime,'-5 days') Where ID={id}");
        forum.Sql($"Update Pellenex_Reply1 Set Reply_AddTime=datetime(Reply_AddTime,'-5 days') Where ID={reply}");
        Assert.Equal("没有权限", Alert(alice.Get(Edit("Del", id))));
        Assert.Equal("没有权限", Alert(bob.Get(ReplyEdit("Del", reply, id))));
        Assert.Contains("name=Topic_Title", alice.Get(Edit("Edit", id)));
        Assert.Contains("an old reply</textarea>", bob.Get(ReplyEdit("Edit", reply, id)));
    }

    [Fact]
    public void EditingAVoteTopicKeepsItsVotesUntilItsOptionsChange()
    {
        var alice = forum.Member(out _);
        var bob = forum.Member(out _);
        string id = Post(alice, Fresh("vote-edit"), "2", ("Topic_Type", "2"), ("Vote_Content", "Red\r\nGreen"));
        bob.Submit(TopicUrl(id), ("VoteNum", "0"));
        string votes = $"Select V.Vote_Vote,V.Vote_User From Pellenex_Vote V, Pellenex_Topic T Where V.ID=T.Topic_VoteNum And T.ID={id}";
        string voted = forum.Scalar(votes);
        Assert.Equal("修改成功", Alert(alice.Submit(Edit("Edit", id), ("Topic_Title", Fresh("same-options")))));
        Assert.Equal(voted, forum.Scalar(votes));
        alice.Submit(Edit("Edit", id), ("Vote_Content", "Red\r\nGreen\r\nBlue"));
        Assert.StartsWith("0|0|0|", forum.Scalar(votes));
        Assert.Equal("投票成功", Alert(bob.Submit(TopicUrl(id), ("VoteNum", "2"))));
    }

    // ---- job 5: moderator actions

    [Fact]
    public void ModeratorMarksATopicGoodWithChosenCoinsAndPointsTellsTheAuthorAndUndoesIt()
    {
        var alice = forum.Member(out string a);
        string title = Fresh("good"), id = Post(alice, title);
        var admin = forum.LoggedIn();
        int[] purse = Purse(a);
        string good = Link(admin.Get(TopicUrl(id)), "Topic_Edit.aspx?Action=Good&"), form = admin.Get(good);
        Assert.DoesNotMatch("name=Topic_GoodCoin[^>]*readonly", form);
        Assert.Equal("操作成功", Alert(admin.Submit(good, form, ("Topic_GoodCoin", "7"), ("Topic_GoodPoint", "3"), ("GoodReason", "well written"))));
        Assert.Equal(new[] { purse[0] + 7, purse[1] + 3 }, Purse(a));
        Assert.Equal("1|1", forum.Scalar($"Select T.Topic_IsGood,U.User_GoodTopic From Pellenex_Topic T, Pellenex_User U Where T.ID={id} And U.User_Name='{a}'"));
        Assert.Contains("well written", Message(a, "[系统消息]你有文章被设为精华贴"));
        Assert.Equal("topic_good.gif", Icon(alice.Get("Board.aspx?BoardID=2"), title));
        Assert.Equal("加精贴子|7|3|well written", forum.Scalar($"Select Log_Type,Log_CoinNum,Log_PointNum,Log_Reason From Pellenex_Log Where Log_TopicID={id}"));

        Assert.Equal("操作成功", Alert(Follow(admin, admin.Get(TopicUrl(id)), "Topic_Edit.aspx?Action=DelGood&")));
        Assert.Equal("0", forum.Scalar($"Select Topic_IsGood From Pellenex_Topic Where ID={id}"));
        Assert.Equal("topic_normal.gif", Icon(alice.Get("Board.aspx?BoardID=2"), title));
    }

    [Fact]
    public void ModeratorChoosesTheCoinsAndTheMessageButAnAuthorDeletingPaysTheForumsFine()
    {
        var carol = forum.Member(out string c);
        var dave = forum.Member(out string d);
        var erin = forum.Member(out string e);
        string good = Post(carol, Fresh("good")), del = Post(dave, Fresh("del")), own = Post(erin, Fresh("own"));
        var admin = forum.LoggedIn();
        int[] carols = Purse(c), daves = Purse(d), erins = Purse(e), fine = forum.Ints("Select Topic_DelCoin,Topic_DelPoint From Pellenex_Config");

        admin.Submit(Edit("Good", good), ("NoGoodCoin", "ON"), ("Topic_GoodPoint", "4"), ("IsMsg", null));
        Assert.Equal(new[] { carols[0], carols[1] + 4 }, Purse(c));
        admin.Submit(Edit("Del", del), ("Topic_DelCoin", "-6"), ("NoDelPoint", "ON"), ("IsMsg", null));
        Assert.Equal(new[] { daves[0] - 6, daves[1] }, Purse(d));
        Assert.Empty(forum.Sql($"Select ID From Pellenex_Message Where Msg_To In ('{c}','{d}')"));

        // the author's fields are read-only; a changed amount is not taken either
        Assert.Equal("删除成功", Alert(erin.Submit(Edit("Del", own), ("Topic_DelCoin", "-50"), ("NoDelPoint", "ON"))));
        Assert.Equal(new[] { erins[0] + fine[0], erins[1] + fine[1] }, Purse(e));
    }

    [Fact]
    public void ModeratorMovesATopicWithItsRepliesAndTellsTheAuthor()
    {
        var alice = forum.Member(out string a);
        var bob = forum.Member(out _);
        string id = Post(alice, Fresh("move"));
        Reply(bob, id, "moving reply");
        var admin = forum.LoggedIn();
        int before2 = Int("Select Board_TopicCount From Pellenex_Board Where ID=2"), before1 = Int("Select Board_TopicCount From Pellenex_Board Where ID=1");
        string move = Link(admin.Get(TopicUrl(id)), "Topic_Edit.aspx?Action=Move&"), form = admin.Get(move);
        Assert.Contains("<option value=1>", form);
        string done = admin.Submit(move, form, ("Move_Board", "1"), ("MoveReason", "wrong board"));
        Assert.Equal("操作成功", Alert(done));
        Assert.Contains("Board.aspx?BoardID=2", done);
        Assert.Equal("1|1|1", forum.Scalar($"Select T.Topic_BoardID,C.Topic_BoardID,R.Reply_BoardID From Pellenex_Topic T, Pellenex_Content C, Pellenex_Reply1 R Where T.ID={id} And C.ID={id} And R.Reply_TopicID={id}"));
        Assert.Equal(before2 - 1, Int("Select Board_TopicCount From Pellenex_Board Where ID=2"));
        Assert.Equal(before1 + 1, Int("Select Board_TopicCount From Pellenex_Board Where ID=1"));
        Assert.Contains("wrong board", Message(a, "[系统消息]你有文章被移动"));
        // its reply is managed in the new board, a top-level one
        Assert.Equal("操作成功", Alert(Follow(admin, admin.Get($"Topic.aspx?BoardID=1&TopicID={id}"), "Reply_Edit.aspx?Action=Hide&")));
        Assert.Equal("1", forum.Scalar($"Select Reply_IsHide From Pellenex_Reply1 Where Reply_TopicID={id}"));
    }

    [Fact]
    public void ModeratorTopsLocksAndHidesATopicAndUndoesEach()
    {
        var alice = forum.Member(out _);
        var bob = forum.Member(out _);
        string title = Fresh("top"), id = Post(alice, title);
        var admin = forum.LoggedIn();
        string Do(string action) => Alert(Follow(admin, admin.Get(TopicUrl(id)), $"Topic_Edit.aspx?Action={action}&"));
        string Board() => Icon(bob.Get("Board.aspx?BoardID=2"), title);

        Assert.Equal("操作成功", Do("MainTop"));
        Assert.Equal("topic_maintop.gif", Board());
        Do("Top");
        Assert.Equal("topic_top.gif", Board());
        Do("DelTop");
        Assert.Equal("topic_normal.gif", Board());

        Do("Lock");
        Assert.Equal("topic_lock.gif", Board());
        Assert.Contains("主题为锁定状态，不允许回复", Reply(bob, id, "while locked"));
        Do("DelLock");
        Reply(bob, id, "after unlock");
        Assert.Equal("after unlock", forum.Scalar($"Select Reply_Content From Pellenex_Reply1 Where Reply_TopicID={id}"));

        Do("Hide");
        string page = bob.Get(TopicUrl(id));
        Assert.Contains("贴子被屏蔽", page);
        Assert.DoesNotContain("body of " + title, page);
        Do("DelHide");
        Assert.Contains("body of " + title, bob.Get(TopicUrl(id)));

        Assert.Equal(new[] { "总固顶主题", "固顶主题", "解除固顶", "锁定主题", "解锁主题", "屏蔽主题", "解除屏蔽" }, forum.Sql($"Select Log_Type From Pellenex_Log Where Log_TopicID={id} Order By ID"));
        Assert.Equal("0|0|0|0", forum.Scalar($"Select Topic_Active,Topic_IsTop,Topic_IsLock,Topic_IsHide From Pellenex_Topic Where ID={id}"));
    }

    // ---- job 6: replies

    [Fact]
    public void ReplyIsEditedHiddenShownAgainAndDeleted()
    {
        var alice = forum.Member(out _);
        var bob = forum.Member(out string b);
        string id = Post(alice, Fresh("replies"));
        Reply(bob, id, "first words");
        string reply = ReplyID(id);
        Assert.Equal("修改成功", Alert(bob.Submit(Link(bob.Get(TopicUrl(id)), $"Reply_Edit.aspx?Action=Edit&ID={reply}&"), ("Topic_Content", "second words"))));
        Assert.Equal($"second words|{b}", forum.Scalar($"Select Reply_Content,Reply_EditUser From Pellenex_Reply1 Where ID={reply}"));

        var admin = forum.LoggedIn();
        Assert.Equal("操作成功", Alert(Follow(admin, admin.Get(TopicUrl(id)), $"Reply_Edit.aspx?Action=Hide&ID={reply}&")));
        string page = alice.Get(TopicUrl(id));
        Assert.Contains("贴子被屏蔽", page);
        Assert.DoesNotContain("second words", page);
        Assert.Equal("操作成功", Alert(Follow(admin, admin.Get(TopicUrl(id)), $"Reply_Edit.aspx?Action=DelHide&ID={reply}&")));
        Assert.Contains("second words", alice.Get(TopicUrl(id)));

        int[] counts = Counts(), purse = Purse(b);
        int point = Int("Select Reply_DelPoint From Pellenex_Config");
        Assert.Equal("删除成功", Alert(admin.Submit(Link(admin.Get(TopicUrl(id)), $"Reply_Edit.aspx?Action=Del&ID={reply}&"), ("Reply_DelCoin", "-3"), ("DelReason", "off topic"))));
        Assert.Empty(forum.Sql($"Select ID From Pellenex_Reply1 Where ID={reply}"));
        Assert.Equal("0", forum.Scalar($"Select Topic_Reply From Pellenex_Topic Where ID={id}"));
        Assert.Equal(new[] { counts[0], counts[1] - 1, counts[2], counts[3], counts[4] - 1 }, Counts());
        Assert.Equal(new[] { purse[0] - 3, purse[1] + point }, Purse(b));
        Assert.Contains("off topic", Message(b, "[系统消息]你有回复被删除"));
    }

    [Fact]
    public void OnlyTheRepliesAuthorMayEditOrDeleteItAndOnlyModeratorsMayHideIt()
    {
        var alice = forum.Member(out _);
        var bob = forum.Member(out string b);
        string id = Post(alice, Fresh("reply-rights"));
        Reply(bob, id, "bobs words");
        string reply = ReplyID(id);
        Assert.Equal("没有权限", Alert(alice.Get(ReplyEdit("Edit", reply, id))));
        Assert.Equal("没有权限", Alert(alice.Post(ReplyEdit("Edit", reply, id), ("Action", "Save"), ("Topic_Content", "taken"))));
        Assert.Equal("没有权限", Alert(alice.Get(ReplyEdit("Del", reply, id))));
        Assert.Equal("没有权限", Alert(bob.Get(ReplyEdit("Hide", reply, id))));
        Assert.Equal("没有权限", Alert(bob.Get(ReplyEdit("DelHide", reply, id))));
        Assert.Equal("bobs words|0", forum.Scalar($"Select Reply_Content,Reply_IsHide From Pellenex_Reply1 Where ID={reply}"));

        int[] purse = Purse(b), fine = forum.Ints("Select Reply_DelCoin,Reply_DelPoint From Pellenex_Config");
        string form = bob.Get(ReplyEdit("Del", reply, id));
        Assert.Matches("name=Reply_DelCoin[^>]*readonly", form);
        Assert.Equal("删除成功", Alert(bob.Submit(ReplyEdit("Del", reply, id), form, ("DelReason", "mine"))));
        Assert.Equal(new[] { purse[0] + fine[0], purse[1] + fine[1] }, Purse(b));
    }

    // ---- job 7: votes

    [Fact]
    public void MemberVotesOnceAndTheVoteListShowsWhoChoseWhat()
    {
        var alice = forum.Member(out _);
        var bob = forum.Member(out string b);
        var carol = forum.Member(out _);
        string id = Post(alice, Fresh("vote"), "2", ("Topic_Type", "2"), ("Vote_Content", "Red\r\nGreen\r\nBlue"));
        string vote = forum.Scalar($"Select Topic_VoteNum From Pellenex_Topic Where ID={id}");
        string page = bob.Get(TopicUrl(id));
        Assert.Contains("type=radio value=2 name=VoteNum", page);
        Assert.Equal("投票成功", Alert(bob.Submit(TopicUrl(id), page, ("VoteNum", "1"))));
        Assert.StartsWith("0|1|0|", forum.Scalar($"Select Vote_Vote From Pellenex_Vote Where ID={vote}"));
        Assert.Contains("1 (100%)", bob.Get(TopicUrl(id)));
        Assert.Matches($">{b}</td><td[^>]*>&nbsp;2&nbsp;</td>", Follow(alice, page, "Topic_VoteView.aspx?ID=", "'"));

        Assert.Equal("你已经投过票了", Alert(bob.Submit(TopicUrl(id), page, ("VoteNum", "2"))));
        Assert.Equal("请选择你要投票的项目", Alert(carol.Submit(TopicUrl(id), ("VoteNum", null))));
        Assert.StartsWith("0|1|0|", forum.Scalar($"Select Vote_Vote From Pellenex_Vote Where ID={vote}"));
    }

    [Fact]
    public void MultipleChoiceVoteCountsEveryChosenOption()
    {
        var dave = forum.Member(out _);
        var erin = forum.Member(out string e);
        string id = Post(dave, Fresh("multi"), "2", ("Topic_Type", "2"), ("Vote_Content", "A\r\nB\r\nC"), ("Vote_Type", "1"));
        string page = erin.Get(TopicUrl(id));
        Assert.Contains("type=checkbox value=2 name=VoteNum", page);
        Assert.Equal("投票成功", Alert(erin.Submit(TopicUrl(id), page, ("VoteNum", "0"), ("VoteNum", "2"))));
        string[] vote = forum.Scalar($"Select V.Vote_Vote,'#',V.Vote_User,'#',V.Vote_Select From Pellenex_Vote V, Pellenex_Topic T Where V.ID=T.Topic_VoteNum And T.ID={id}").Split("|#|");
        Assert.StartsWith("1|0|1|", vote[0]);
        Assert.Equal(new[] { e + "|", "1.3.|" }, vote[1..]);
    }

    // ---- job 8: paid topics

    [Fact]
    public void MemberBuysAPaidTopicAndThenSeesItsContent()
    {
        var alice = forum.Member(out string a);
        var bob = forum.Member(out string b);
        string title = Fresh("paid"), id = Post(alice, title, "4", ("Topic_Type", "4"), ("Topic_Coin", "3"));
        string page = bob.Get(TopicUrl(id));
        Assert.DoesNotContain("body of " + title, page);
        int[] seller = Purse(a), buyer = Purse(b);
        Assert.Equal("购买成功", Alert(Follow(bob, page, "Topic_Buy.aspx?", "'")));
        Assert.Equal(seller[0] + 3, Purse(a)[0]);
        Assert.Equal(buyer[0] - 3, Purse(b)[0]);
        Assert.Contains("body of " + title, bob.Get(TopicUrl(id)));
    }

    [Fact]
    public void BuyingIsRefusedWithTooFewCoinsOrWhenNotLoggedIn()
    {
        var alice = forum.Member(out string a);
        var bob = forum.Member(out string b);
        string title = Fresh("dear"), id = Post(alice, title, "4", ("Topic_Type", "4"), ("Topic_Coin", "500"));
        int[] seller = Purse(a), buyer = Purse(b);
        string page = bob.Get(TopicUrl(id));
        Assert.Equal("购买失败,你的金币不足", Alert(Follow(bob, page, "Topic_Buy.aspx?", "'")));
        Assert.Equal("未登录", Alert(Follow(forum.Browser(), page, "Topic_Buy.aspx?", "'")));
        Assert.Equal(seller, Purse(a));
        Assert.Equal(buyer, Purse(b));
        Assert.DoesNotContain("body of " + title, bob.Get(TopicUrl(id)));
    }

    // ---- helpers

    /// <summary>Posts a topic on the default board from Topic_Add.aspx (with its extra section <paramref name="kind"/>); returns its ID.</summary>
    string Post(Browser b, string title, string kind = "", params (string, string)[] fields)
    {
        b.Submit("Topic_Add.aspx?BoardID=2" + (kind == "" ? "" : "&Action=" + kind),
            new[] { ("Topic_Title", title), ("Topic_Content", "body of " + title) }.Concat(fields).ToArray());
        return forum.TopicID(title);
    }

    static string Reply(Browser b, string topic, string text) => b.Submit($"Topic_Reply.aspx?BoardID=2&TopicID={topic}&Page=1", ("Topic_Content", text));

    string ReplyID(string topic) => forum.Scalar($"Select Max(ID) From Pellenex_Reply1 Where Reply_TopicID={topic}");

    static string TopicUrl(string id) => $"Topic.aspx?BoardID=2&TopicID={id}";

    static string Edit(string action, string id) => $"Topic_Edit.aspx?Action={action}&BoardID=2&TopicID={id}&Page=1";

    static string ReplyEdit(string action, string reply, string topic) => $"Reply_Edit.aspx?Action={action}&ID={reply}&BoardID=2&TopicID={topic}&Page=1";

    int Int(string sql) => int.Parse(forum.Scalar(sql));

    int[] Purse(string name) => forum.Ints($"Select User_Coin,User_Point From Pellenex_User Where User_Name='{name}'");

    /// <summary>Topics and replies of the forum, then the default board's topics, total topics and total replies.</summary>
    int[] Counts() => forum.Ints("Select C.Total_Topic,C.Total_Reply,B.Board_TopicCount,B.Board_TotalTopic,B.Board_TotalReply From Pellenex_Config C, Pellenex_Board B Where B.ID=2");

    string Message(string to, string title) => forum.Scalar($"Select Msg_Content From Pellenex_Message Where Msg_To='{to}' And Msg_Title='{title}'") ?? "";

    /// <summary>The status picture of the topic's row in a board's topic list.</summary>
    static string Icon(string board, string title) =>
        Regex.Match(board, $@"<img src=[^>]*/(\w+\.gif)></td><td>(?:(?!</tr>).)*?{Regex.Escape(title)}", RegexOptions.Singleline).Groups[1].Value;

    /// <summary>The first link of the page that starts with <paramref name="start"/>.</summary>
    static string Link(string page, string start, string end = @"\s>""") => WebUtility.HtmlDecode(Regex.Match(page, Regex.Escape(start) + $"[^{end}]*").Value);

    static string Follow(Browser b, string page, string start, string end = @"\s>""") => b.Get(Link(page, start, end));
}
