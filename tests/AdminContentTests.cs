using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Pellenex.Tests;

/// <summary>Administration part 2: members, avatar gallery, topics and recycle bin, messages, maintenance.</summary>
[Collection("forum")]
public class AdminContentTests(Forum forum)
{
    static readonly byte[] Gif = Convert.FromBase64String("R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAICRAEAOw==");
    static Browser admin;
    static Forum adminForum;

    Browser Admin()
    {
        if (adminForum != forum)
        {
            admin = forum.Admin();
            adminForum = forum;
        }
        return admin;
    }

    string Topic(Browser b, string title, int board = 2)
    {
        b.PostTopic(title, board, 1, ("Topic_Content", "text of " + title));
        return forum.TopicID(title);
    }

    string Home() => forum.Browser().Get("Index.aspx");

    static (int, int) Totals(string home)
    {
        var m = Regex.Match(home, @"主题总数: (\d+) 回复总数: (\d+)");
        return (int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value));
    }

    static (int, int) BoardCounts(string home, string board)
    {
        var m = Regex.Match(home, $@"BoardID={board}><font[^>]*>.*?主题: (\d+) 回复: (\d+)");
        return (int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value));
    }

    (int, int) Counted() => (int.Parse(forum.Scalar("Select Count(*) From Pellenex_Topic Where Topic_IsDel=0")),
        int.Parse(forum.Scalar("Select Count(*) From Pellenex_Reply1 Where Reply_IsDel=0")));

    [Fact]
    public void MemberSearchCombinesItsFiltersAndItsPagesKeepThem()
    {
        string prefix = Fresh("s");
        for (int i = 1; i <= 21; i++) forum.Member(prefix + "w" + i, sex: "女");
        forum.Member(prefix + "man");
        forum.Member(Fresh("other"), sex: "女");
        var a = Admin();
        string form = a.Get("admin/Admin_UserSearch.aspx");
        Assert.Contains("action=\"Admin_User.aspx\"", form);
        Assert.Contains("所有用户", form);

        string page = a.Post("admin/Admin_User.aspx", ("User_Name", prefix), ("GroupID", "6"), ("UserSex", "女"), ("UserLock", ""), ("UserConfirm", ""), ("Order", "ID"));
        Assert.Equal(20, Regex.Matches(page, ">" + prefix + "w").Count);
        Assert.Contains("1/2", page);
        Assert.DoesNotContain(prefix + "man", page);
        Assert.DoesNotContain(">other", page);

        string next = Regex.Match(page, @"href=\?([^>]*Page=2)").Groups[1].Value;
        Assert.Contains("&Order=ID&UserConfirm=", next);
        page = a.Get("admin/Admin_User.aspx?" + next);
        Assert.Contains("2/2", page);
        Assert.Contains(">" + prefix + "w1<", page);
        Assert.DoesNotContain(prefix + "man", page);
    }

    [Fact]
    public void LockingAndApprovalDecideWhetherAMemberMayLogIn()
    {
        string locked = Fresh("l"), waiting = Fresh("c");
        forum.Member(locked);
        forum.Member(waiting);
        var a = Admin();
        Assert.Equal("操作成功", Alert(a.Submit("admin/Admin_User.aspx", ("UserID", forum.UserID(locked)), ("Submit5", "锁定"))));
        Assert.Contains("锁定状态", forum.Browser().Login(locked, "secret1"));
        Assert.Contains(">" + locked + "<", a.Post("admin/Admin_User.aspx", ("User_Name", locked), ("UserLock", "1"), ("GroupID", "0")));
        a.Submit("admin/Admin_User.aspx", ("UserID", forum.UserID(locked)), ("Submit6", "解除锁定"));
        Assert.DoesNotContain("锁定状态", forum.Browser().Login(locked, "secret1"));

        a.Submit("admin/Admin_User.aspx", ("UserID", forum.UserID(waiting)), ("Submit8", "取消审核"));
        Assert.Contains("需要审核", forum.Browser().Login(waiting, "secret1"));
        Assert.Contains(">" + waiting + "<", a.Post("admin/Admin_User.aspx", ("User_Name", waiting), ("UserConfirm", "0"), ("GroupID", "0")));
        Assert.DoesNotContain(">" + locked + "<", a.Post("admin/Admin_User.aspx", ("UserConfirm", "0"), ("GroupID", "0")));
        a.Submit("admin/Admin_User.aspx", ("UserID", forum.UserID(waiting)), ("Submit7", "通过审核"));
        Assert.DoesNotContain("需要审核", forum.Browser().Login(waiting, "secret1"));

        string users = forum.Scalar("Select Count(*) From Pellenex_User");
        Assert.Equal("请选择要操作的记录", Alert(a.Submit("admin/Admin_User.aspx", ("Submit4", "删除"))));
        Assert.Equal(users, forum.Scalar("Select Count(*) From Pellenex_User"));
    }

    [Fact]
    public void PromotionsPutChosenMembersInTheSystemGroups()
    {
        string[] names = [Fresh("p"), Fresh("p"), Fresh("p")];
        foreach (string n in names) forum.Member(n);
        var a = Admin();
        a.Submit("admin/Admin_User.aspx", ("UserID", forum.UserID(names[0])), ("Submit1", "升为管理员"));
        a.Submit("admin/Admin_User.aspx", ("UserID", forum.UserID(names[1])), ("UserID", forum.UserID(names[2])), ("Submit2", "升为超级版主"));
        a.Submit("admin/Admin_User.aspx", ("UserID", forum.UserID(names[2])), ("Submit3", "升为论坛贵宾"));
        Assert.Equal(new[] { "管理员|1|1", "超级版主|2|1", "论坛贵宾|4|1" },
            names.Select(n => forum.Scalar($"Select User_Level||'|'||User_GroupID||'|'||User_GroupType From Pellenex_User Where User_Name='{n}'")));
        Assert.Contains("超级版主", forum.Browser().Get("User_Info.aspx?Name=" + names[1]));
        Assert.Contains(">" + names[1] + "<", a.Post("admin/Admin_User.aspx", ("User_Name", names[1]), ("GroupID", "2")));
    }

    [Fact]
    public void EditingAMemberChangesTheirPagesAndPassword()
    {
        string name = Fresh("e");
        forum.Member(name);
        var a = Admin();
        string view = "admin/Admin_UserView.aspx?ID=" + forum.UserID(name);
        Assert.Contains(name, a.Get(view));
        string ip = forum.User(name, "User_LogIP");
        Assert.Equal("操作成功", Alert(a.Submit(view, ("User_Level", "4"), ("User_Ts", "老会员"), ("User_Pass", "new'pass"), ("User_Coin", "777"),
            ("User_Point", "1234"), ("User_Mail", "new@example.com"), ("User_QQ", "54321"), ("Submit1", "修改"))));
        string info = forum.Browser().Get("User_Info.aspx?Name=" + name);
        foreach (string shown in new[] { "论坛贵宾", "老会员", "777 / 1234", "new@example.com", "54321" }) Assert.Contains(shown, info);
        Assert.Equal(ip, forum.User(name, "User_LogIP"));

        Assert.Contains("密码错误", forum.Browser().Login(name, "secret1"));
        a.Submit(view, ("User_Coin", "5"), ("Submit1", "修改"));
        Assert.Equal("5", forum.User(name, "User_Coin"));
        Assert.DoesNotContain("密码错误", forum.Browser().Login(name, "new'pass"));
    }

    [Fact]
    public void DeletingAMemberDeletesTheirPostsAndUploadedFiles()
    {
        string name = Fresh("d"), other = Fresh("o");
        var m = forum.Member(name);
        var o = forum.Member(other);
        Assert.Contains("上传成功", m.Upload("Face_Upload.aspx", "me.gif", Gif));
        m.Get("Topic_Add.aspx?BoardID=2");
        Assert.Contains("上传成功", m.Upload("File_Upload.aspx?BoardID=2&TopicID=0&ReplyID=0&Action=发表主题", "att.gif", Gif));
        string topic = Topic(m, Fresh("del"));
        m.PostReply(Topic(o, Fresh("keep")), "a reply");
        string[] files = forum.Sql($"Select Upload_FileName From Pellenex_UploadFace Where Upload_User='{name}' Union All Select Upload_FileName From Pellenex_Upload Where Upload_User='{name}'");
        Assert.Equal(2, files.Length);
        Assert.All(files, f => Assert.True(File.Exists(Path.Combine(forum.Web, f))));

        Assert.Equal("删除成功", Alert(Admin().Submit("admin/Admin_User.aspx", ("UserID", forum.UserID(name)), ("Submit4", "删除"))));
        Assert.All(files, f => Assert.False(File.Exists(Path.Combine(forum.Web, f))));
        Assert.Equal("0|0|0|0|0", forum.Scalar($"Select (Select Count(*) From Pellenex_User Where User_Name='{name}')||'|'||(Select Count(*) From Pellenex_Topic Where ID={topic})||'|'||" +
            $"(Select Count(*) From Pellenex_Reply1 Where Reply_User='{name}')||'|'||(Select Count(*) From Pellenex_Upload Where Upload_User='{name}')||'|'||(Select Count(*) From Pellenex_UploadFace Where Upload_User='{name}')"));
        Assert.NotNull(forum.UserID(other));
    }

    [Fact]
    public void AvatarGalleryAddsEditsImportsReordersAndDeletesWhatFaceSelectShows()
    {
        string folder = "images/" + Fresh("Faces") + "/";
        Directory.CreateDirectory(Path.Combine(forum.Web, folder));
        string[] names = Enumerable.Range(1, 11).Select(i => $"Face{i}.GIF").ToArray();
        foreach (string n in names) File.WriteAllBytes(Path.Combine(forum.Web, folder, n), Gif);
        var a = Admin();
        Assert.Equal("添加成功", Alert(a.Submit("admin/Admin_UserFaceAdd.aspx", ("Emot_Folder", folder), ("Submit2", "x"))));
        string[] urls = forum.Sql($"Select UserFace_URL From Pellenex_UserFace Where UserFace_URL Like '{folder}%' Order By UserFace_Order");
        Assert.Equal(names.Select(n => folder + n).Order(), urls.Order());
        Assert.All(urls, u => Assert.Equal(HttpStatusCode.OK, new HttpClient().GetAsync(forum.Url(u)).Result.StatusCode));

        string added = folder + "added.gif";
        Assert.Equal("添加成功", Alert(a.Submit("admin/Admin_UserFaceAdd.aspx", ("UserFace_URL", "images/boy.gif"), ("Submit1", "提交"))));
        string id = forum.Scalar("Select Max(ID) From Pellenex_UserFace");
        Assert.Equal("修改成功", Alert(a.Submit("admin/Admin_UserFaceAdd.aspx?ID=" + id, ("UserFace_URL", added), ("Submit1", "提交"))));
        int pages = int.Parse(Regex.Match(a.Get("admin/Admin_UserFace.aspx"), @"1/(\d+)").Groups[1].Value);
        Assert.True(pages > 1);
        string listed = string.Concat(Enumerable.Range(1, pages).Select(p => a.Get("admin/Admin_UserFace.aspx?Page=" + p)));
        Assert.All(urls.Append(added), u => Assert.Contains("src=\"../" + u + "\"", listed));

        string Order(string url) => forum.Scalar($"Select ID||'&Order='||UserFace_Order From Pellenex_UserFace Where UserFace_URL='{url}'");
        string first = forum.Scalar("Select UserFace_URL From Pellenex_UserFace Order By UserFace_Order Limit 1");
        Assert.Equal("已经是最顶了", Alert(a.Get("admin/Admin_UserFace.aspx?Action=MoveUp&ID=" + Order(first))));
        Assert.Equal("上移成功", Alert(a.Get("admin/Admin_UserFace.aspx?Action=MoveUp&ID=" + Order(urls[1]))));
        Assert.Equal("下移成功", Alert(a.Get("admin/Admin_UserFace.aspx?Action=MoveDown&ID=" + Order(urls[2]))));
        string gallery = forum.Browser().Get("Face_Select.aspx");
        int At(string u) => gallery.IndexOf("src=" + u + " ");
        Assert.True(At(urls[1]) < At(urls[0]) && At(urls[0]) < At(urls[3]) && At(urls[3]) < At(urls[2]) && At(urls[2]) < At(added));

        Assert.Equal("删除成功", Alert(a.Submit("admin/Admin_UserFace.aspx", ("DelID", id), ("DelID", Order(urls[0]).Split('&')[0]), ("Submit1", "删除"))));
        gallery = forum.Browser().Get("Face_Select.aspx");
        Assert.DoesNotContain(added, gallery);
        Assert.DoesNotContain(urls[0] + " ", gallery);
        Assert.Contains(urls[1], gallery);
        Assert.Equal("请选择要操作的记录", Alert(a.Submit("admin/Admin_UserFace.aspx", ("Submit1", "删除"))));
    }

    [Fact]
    public void TopicSearchFindsByTitleAuthorBoardAndApproval()
    {
        string p = Fresh("t"), q = Fresh("t"), mine = Fresh("Mine"), theirs = Fresh("Theirs");
        string t1 = Topic(forum.Member(p), mine), t2 = Topic(forum.Member(q), theirs);
        var a = Admin();
        Assert.Contains("<option value=-1>所有版面</option>", a.Get("admin/Admin_TopicSearch.aspx"));
        (string, string)[] Search(string title, string user, string board, string confirm) =>
            [("Topic_Title", title), ("Topic_AddUser", user), ("Topic_BoardID", board), ("Topic_IsConfirm", confirm)];
        string page = a.Post("admin/Admin_Topic.aspx", Search("", p, "-1", "-1"));
        Assert.Contains(mine, page);
        Assert.DoesNotContain(theirs, page);
        page = a.Post("admin/Admin_Topic.aspx", Search(theirs[3..], "", "2", "1"));
        Assert.Contains(theirs, page);
        Assert.DoesNotContain(mine, page);

        Assert.Equal("操作成功", Alert(a.Submit("admin/Admin_Topic.aspx", ("TopicID", t1), ("Button2", "取消审核"))));
        page = a.Post("admin/Admin_Topic.aspx", Search("", "", "-1", "0"));
        Assert.Contains(mine, page);
        Assert.DoesNotContain(theirs, page);
        a.Submit("admin/Admin_Topic.aspx", ("TopicID", t1), ("Button1", "通过审核"));
        Assert.Equal("1|1", forum.Scalar($"Select Group_Concat(Topic_IsConfirm,'|') From Pellenex_Topic Where ID In ({t1},{t2})"));
        Assert.Equal("请选择要操作的记录", Alert(a.Submit("admin/Admin_Topic.aspx", ("Button1", "通过审核"))));
    }

    [Fact]
    public void RecycleBinTakesTopicsOffTheForumAndRestoresThemWithTheirReplies()
    {
        string title = Fresh("Recycled");
        string topic = Topic(forum.Member(Fresh("r")), title);
        forum.Member(Fresh("r")).PostReply(topic, "a reply");
        var a = Admin();
        a.Submit("admin/Admin_Reset.aspx", ("Submit3", "刷新缓存"));
        string home = Home();
        var (total, board) = (Totals(home), BoardCounts(home, "2"));

        Assert.Equal("删除成功", Alert(a.Submit("admin/Admin_Topic.aspx", ("TopicID", topic), ("Submit1", "删除到回收站"))));
        home = Home();
        Assert.Equal((total.Item1 - 1, total.Item2 - 1), Totals(home));
        Assert.Equal((board.Item1 - 1, board.Item2 - 1), BoardCounts(home, "2"));
        Assert.DoesNotContain(title, forum.Browser().Get("Board.aspx?BoardID=2"));
        Assert.Contains(title, a.Get("admin/Admin_TopicRecycle.aspx"));
        Assert.DoesNotContain(">" + title + "<", a.Post("admin/Admin_Topic.aspx", ("Topic_Title", title)));

        Assert.Equal("操作成功", Alert(a.Submit("admin/Admin_TopicRecycle.aspx", ("TopicID", topic), ("Button1", "还原"))));
        home = Home();
        Assert.Equal(total, Totals(home));
        Assert.Equal(board, BoardCounts(home, "2"));
        Assert.Contains(title, forum.Browser().Get("Board.aspx?BoardID=2"));
        Assert.DoesNotContain(title, a.Get("admin/Admin_TopicRecycle.aspx"));
    }

    [Fact]
    public void RecycleBinDeletesChosenTopicsForGoodWithRepliesAndAttachmentsAndEmpties()
    {
        var m = forum.Member(Fresh("g"));
        m.Get("Topic_Add.aspx?BoardID=2");
        Assert.Contains("上传成功", m.Upload("File_Upload.aspx?BoardID=2&TopicID=0&ReplyID=0&Action=发表主题", "att.gif", Gif));
        string gone = Topic(m, Fresh("Gone")), later = Topic(forum.Member(Fresh("g")), Fresh("Later"));
        forum.Member(Fresh("g")).PostReply(gone, "a reply");
        string file = forum.Scalar($"Select Upload_FileName From Pellenex_Upload Where Upload_TopicID={gone}");
        Assert.True(File.Exists(Path.Combine(forum.Web, file)));
        var a = Admin();
        a.Submit("admin/Admin_Topic.aspx", ("TopicID", gone), ("TopicID", later), ("Submit1", "删除到回收站"));

        Assert.Equal("删除成功", Alert(a.Submit("admin/Admin_TopicRecycle.aspx", ("TopicID", gone), ("Submit1", "彻底删除"))));
        Assert.False(File.Exists(Path.Combine(forum.Web, file)));
        Assert.Equal("0|0|0|0|1", forum.Scalar($"Select (Select Count(*) From Pellenex_Topic Where ID={gone})||'|'||(Select Count(*) From Pellenex_Content Where ID={gone})||'|'||" +
            $"(Select Count(*) From Pellenex_Reply1 Where Reply_TopicID={gone})||'|'||(Select Count(*) From Pellenex_Upload Where Upload_TopicID={gone})||'|'||(Select Count(*) From Pellenex_Topic Where ID={later})"));
        Assert.Equal("请选择要操作的记录", Alert(a.Submit("admin/Admin_TopicRecycle.aspx", ("Submit1", "彻底删除"))));

        Assert.Equal("操作成功", Alert(a.Submit("admin/Admin_TopicRecycle.aspx", ("Button2", "清空回收站"))));
        Assert.Equal("0", forum.Scalar("Select Count(*) From Pellenex_Topic Where Topic_IsDel=1"));
    }

    [Fact]
    public void TopicViewEditsWhatTheTopicPageShows()
    {
        string topic = Topic(forum.Member(Fresh("v")), Fresh("Before"));
        string title = Fresh("After");
        var a = Admin();
        Assert.Contains("text of Before", a.Get("admin/Admin_TopicView.aspx?TopicID=" + topic));
        Assert.Equal("修改成功", Alert(a.Submit("admin/Admin_TopicView.aspx?TopicID=" + topic, ("Topic_Title", title),
            ("Topic_Content", "edited, by the admin"), ("Topic_Click", "42"), ("Topic_IsLock", "1"), ("Submit1", "修改"))));
        Assert.Equal("42|1", forum.Scalar($"Select Topic_Click||'|'||Topic_IsLock From Pellenex_Topic Where ID={topic}"));
        string page = forum.Browser().Get($"Topic.aspx?BoardID=2&TopicID={topic}");
        Assert.Contains(title, page);
        Assert.Contains("edited, by the admin", page);
        Assert.Equal("数据不存在", Alert(a.Get("admin/Admin_TopicView.aspx?TopicID=999999")));
    }

    [Fact]
    public void MovingAllTopicsOfABoardMovesThemAndTheirCounts()
    {
        int from = int.Parse(forum.Scalar("Select Max(ID)+1 From Pellenex_Board")), to = from + 1;
        foreach (int id in new[] { from, to })
            forum.Sql($"Insert Into Pellenex_Board Select {id},1,'|1|',1,1,0,{id},'版面{id}','','','','','',0,Board_State,Board_AddTime,Board_ActiveTime,0,0,1,1,20,10,0,0,0,'','',0,0,0,0 From Pellenex_Board Where ID=2;" +
                $"Insert Into Pellenex_Permision (Permision_BoardID,Permision_GroupID,Permision_GroupName,Permision_Power,Permision_GroupType,Permision_GroupOrder,Permision_Type) " +
                $"Select {id},Permision_GroupID,Permision_GroupName,Permision_Power,Permision_GroupType,Permision_GroupOrder,1 From Pellenex_Permision Where Permision_BoardID=2");
        var a = Admin();
        Assert.Equal("操作成功", Alert(a.Submit("admin/Admin_Reset.aspx", ("Submit3", "刷新缓存"))));
        string title = Fresh("Moving");
        string topic = Topic(forum.Member(Fresh("mv")), title, from);
        forum.Member(Fresh("mv")).PostReply(topic, "a reply", from);
        Assert.Equal((1, 1), BoardCounts(Home(), from.ToString()));

        Assert.Equal("请选择小版面进行操作", Alert(a.Submit("admin/Admin_TopicMove.aspx", ("FromBoard", "-1"), ("ToBoard", to.ToString()), ("Submit1", "x"))));
        Assert.Equal("操作成功", Alert(a.Submit("admin/Admin_TopicMove.aspx", ("FromBoard", from.ToString()), ("ToBoard", to.ToString()), ("Submit1", "x"))));
        string home = Home();
        Assert.Equal((0, 0), BoardCounts(home, from.ToString()));
        Assert.Equal((1, 1), BoardCounts(home, to.ToString()));
        Assert.Contains(title, forum.Browser().Get($"Board.aspx?BoardID={to}"));
        Assert.Equal($"{to}|{to}", forum.Scalar($"Select Topic_BoardID||'|'||(Select Reply_BoardID From Pellenex_Reply1 Where Reply_TopicID={topic}) From Pellenex_Topic Where ID={topic}"));
    }

    [Fact]
    public void MessagesAreListedReadAndDeleted()
    {
        string from = Fresh("f"), to = Fresh("t");
        var sender = forum.Member(from);
        forum.Member(to);
        for (int i = 1; i <= 21; i++)
            sender.Post("User_MsgSend.aspx?Action=Save", ("Msg_To", to), ("Msg_Title", $"{from} no{i}."), ("Msg_Content", $"body {i} of {from}"));
        var a = Admin();
        Assert.Equal("操作成功", Alert(a.Post($"Topic_Edit.aspx?Action=Good&BoardID=2&TopicID={Topic(sender, Fresh("Good"))}&Page=1",
            ("Action", "Save"), ("GoodReason", "good"), ("Topic_GoodCoin", "1"), ("Topic_GoodPoint", "1"), ("IsMsg", "ON"))));
        Assert.NotEqual("0", forum.Scalar("Select Count(*) From Pellenex_Message Where Msg_Type=1"));

        string page = a.Get("admin/Admin_Msg.aspx");
        Assert.Contains($"{from} no21.", page);
        Assert.DoesNotContain($"{from} no1.", page);
        Assert.Contains($"{from} no1.", a.Get("admin/Admin_Msg.aspx?" + Regex.Match(page, @"href=\?(Page=2)").Groups[1].Value));
        string[] ids = forum.Sql($"Select ID From Pellenex_Message Where Msg_From='{from}' Order By ID");
        string view = a.Get("admin/Admin_MsgView.aspx?ID=" + ids[4]);
        Assert.Contains($"{from} no5.", view);
        Assert.Contains($"body 5 of {from}", view);

        Assert.Equal("删除成功", Alert(a.Submit("admin/Admin_Msg.aspx", ("MsgID", ids[0]), ("MsgID", ids[1]), ("Msg_Click", "删除"))));
        Assert.Equal("19", forum.Scalar($"Select Count(*) From Pellenex_Message Where Msg_From='{from}'"));
        Assert.Equal("删除成功", Alert(a.Submit("admin/Admin_Msg.aspx", ("SysMsg_Del", "删除所有系统消息"))));
        Assert.Equal("0|19", forum.Scalar($"Select (Select Count(*) From Pellenex_Message Where Msg_Type=1)||'|'||(Select Count(*) From Pellenex_Message Where Msg_From='{from}')"));
    }

    [Fact]
    public void MaintenanceRecountsDeletesOrphansAndTheHomePageMatchesTheDatabase()
    {
        string name = Fresh("z");
        string topic = Topic(forum.Member(name), Fresh("Orphaning"));
        forum.Member(Fresh("z")).PostReply(topic, "a reply");
        var a = Admin();
        a.Submit("admin/Admin_User.aspx", ("UserID", forum.UserID(name)), ("Submit4", "删除"));
        a.Submit("admin/Admin_Topic.aspx", ("TopicID", Topic(forum.Member(Fresh("z")), Fresh("Binned"))), ("Submit1", "删除到回收站"));
        Assert.NotEqual("0", forum.Scalar($"Select Count(*) From Pellenex_Reply1 Where Reply_TopicID={topic}"));

        Assert.Equal("操作成功", Alert(a.Submit("admin/Admin_Reset.aspx", ("Submit4", "清理垃圾数据"))));
        Assert.Equal("0", forum.Scalar($"Select Count(*) From Pellenex_Reply1 Where Reply_TopicID={topic}"));
        Assert.Equal("操作成功", Alert(a.Submit("admin/Admin_Reset.aspx", ("Submit1", "统计用户"))));
        Assert.Equal("操作成功", Alert(a.Submit("admin/Admin_Reset.aspx", ("Submit2", "统计主题"))));
        string home = Home();
        Assert.Equal(Counted(), Totals(home));
        Assert.Contains("用户总数: " + forum.Scalar("Select Count(*) From Pellenex_User"), home);
        Assert.Contains("User_Info.aspx?Name=" + forum.Scalar("Select User_Name From Pellenex_User Order By ID Desc Limit 1") + ">", home);
        string boards = "(Select ID From Pellenex_Board Where ID=2 Or Board_FatherPath Like '%|2|%')";
        Assert.Equal((int.Parse(forum.Scalar($"Select Count(*) From Pellenex_Topic Where Topic_BoardID In {boards} And Topic_IsDel=0")),
            int.Parse(forum.Scalar($"Select Count(*) From Pellenex_Reply1 Where Reply_BoardID In {boards} And Reply_IsDel=0"))), BoardCounts(home, "2"));
    }

    [Fact]
    public void MembersAreTurnedAwayFromThesePages()
    {
        var m = forum.Member(Fresh("n"));
        foreach (string page in new[] { "Admin_UserSearch", "Admin_User", "Admin_UserView", "Admin_UserFace", "Admin_UserFaceAdd", "Admin_TopicSearch",
            "Admin_Topic", "Admin_TopicView", "Admin_TopicMove", "Admin_TopicRecycle", "Admin_Msg", "Admin_MsgView", "Admin_Reset" })
            Assert.Equal("没有权限", Alert(m.Get($"admin/{page}.aspx")));
    }
}
