using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Pellenex.Tests;

/// <summary>Administration part 1: entering it, forum settings, boards, their group rights, member groups.</summary>
[Collection("forum")]
public class AdminSettingsTests(Forum forum)
{
    static (string, string)[] Groups(string name, params string[] ids) => ids.Select(i => (name, i)).ToArray();

    /// <summary>Registers a member, who then logs in through the captcha (which gives the login's coins and points).</summary>
    Browser Member(string name)
    {
        var b = forum.Member(name);
        b.Login(name, "secret1");
        return b;
    }

    string AllGroups => string.Join(",", forum.Sql("Select ID From Pellenex_Group"));

    string AddBoard(Browser admin, string father, string title, params (string, string)[] set)
    {
        string page = admin.Submit("admin/Admin_BoardAdd.aspx", new[] { ("BigBoard_List", father), ("Board_Title", title), ("Submit1", "提交") }
            .Concat(set.Any(s => s.Item1 == "D2") ? set : set.Concat(Groups("D2", AllGroups.Split(',')))).ToArray());
        Assert.Equal("添加成功", Alert(page));
        return forum.Scalar($"Select ID From Pellenex_Board Where Board_Title='{title}'");
    }

    [Fact]
    public void AdminEntersThroughTheLoginAndReachesTheMenuThenLogsOut()
    {
        var admin = forum.Browser();
        string index = admin.AdminLogin();
        foreach (string p in "Config Board BoardAdd Group GroupAdd RegGroupAdd UserSearch UserFace UserFaceAdd TopicSearch TopicMove TopicRecycle Msg Reset Model ModelAdd ModelSelect ModelTransfer Skin SkinAdd Emot EmotAdd FileSearch FaceSearch Link LinkAdd Log Logout".Split(' '))
            Assert.Contains($"href=\"Admin_{p}.aspx\"", index);
        Assert.Contains("<iframe name=\"main\" src=\"Admin_Right.aspx\"", index);
        Assert.Contains("欢迎进入后台管理", admin.Get("admin/Admin_Right.aspx"));
        Assert.Contains("href=admin/Admin_Index.aspx", admin.Get("Index.aspx"));

        admin.Get("admin/Admin_Logout.aspx");
        string after = admin.Get("admin/Admin_Index.aspx");
        Assert.DoesNotContain("Admin_Config.aspx", after);
        Assert.Contains("后台管理登录", after);
    }

    [Fact]
    public void AdminLoginRefusesAWrongPasswordOrCodeAndMembersWhoAreNotAdministrators()
    {
        var admin = forum.LoggedIn();
        string form = admin.Get("admin/Admin_Login.aspx");
        Assert.Equal("验证码错误", Alert(admin.PostBack("admin/Admin_Login.aspx", form, ("User_Name", "admin"), ("User_Pass", "pellenex"), ("User_Code", "99999"), ("login", "登录"))));
        string wrong = "";
        for (int i = 0; i < 10 && (wrong == "" || wrong.Contains("验证码错误")); i++)
        {
            form = admin.Get("admin/Admin_Login.aspx");
            wrong = admin.PostBack("admin/Admin_Login.aspx", form, ("User_Name", "admin"), ("User_Pass", "wrong"), ("User_Code", admin.Captcha()), ("login", "登录"));
        }
        Assert.Contains("登录失败，用户名或者密码错误", wrong);
        Assert.DoesNotContain("Admin_Config.aspx", admin.Get("admin/Admin_Index.aspx"));

        var member = Member(Fresh("m"));
        Assert.Equal("没有权限", Alert(member.Get("admin/Admin_Login.aspx")));
        Assert.DoesNotContain("Admin_Config.aspx", member.Get("admin/Admin_Index.aspx"));
    }

    [Fact]
    public void EveryAdminPageSendsAVisitorWithoutAnAdminSessionToTheLogin()
    {
        var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        foreach (string p in "Index Right Config Board BoardAdd BoardRight BoardRightEdit Group GroupAdd RegGroupAdd".Split(' '))
        {
            var r = client.GetAsync(forum.Url($"admin/Admin_{p}.aspx?ID=2&Name=x")).Result;
            Assert.Equal(HttpStatusCode.Found, r.StatusCode);
            Assert.EndsWith("/admin/Admin_Login.aspx", r.Headers.Location.ToString());
        }
    }

    [Fact]
    public void SettingsShowTheStoredValuesAndChangesTakeEffectOnTheForum()
    {
        var admin = forum.Admin();
        string[] old = forum.Sql("Select Bbs_Name,Reg_Coin,Reg_Point,Topic_PerTime,Is_Open From Pellenex_Config")[0].Split('|');
        string page = admin.Get("admin/Admin_Config.aspx");
        Assert.Contains($"value=\"{old[0]}\" name=\"Bbs_Name\"", page);
        Assert.Contains($"value=\"{old[1]}\" name=\"Reg_Coin\"", page);
        string name = Fresh("论坛");
        try
        {
            Assert.Equal("操作成功", Alert(admin.Submit("admin/Admin_Config.aspx", page, ("Bbs_Name", name), ("Reg_Coin", "77"), ("Reg_Point", "33"), ("Topic_PerTime", "45"), ("Submit1", "保存设置"))));
            Assert.Equal($"{name}|77|33|45|{old[4]}", forum.Scalar("Select Bbs_Name,Reg_Coin,Reg_Point,Topic_PerTime,Is_Open From Pellenex_Config"));
            Assert.Contains(name, forum.Browser().Get("Index.aspx"));
            string reloaded = admin.Get("admin/Admin_Config.aspx");
            Assert.Contains($"value=\"{name}\" name=\"Bbs_Name\"", reloaded);
            Assert.Contains("value=\"45\" name=\"Topic_PerTime\"", reloaded);

            string member = Fresh("m");
            var b = Member(member);
            Assert.Equal(forum.Scalar("Select 77+Login_Coin,33+Login_Point From Pellenex_Config"), forum.User(member, "User_Coin,User_Point"));
            (string, string)[] topic = { ("Action", "Save"), ("Topic_Title", Fresh("主题")), ("Topic_Content", "内容"), ("Topic_Type", "1") };
            Assert.DoesNotContain("秒内论坛不连续重复发贴", b.Post("Topic_Add.aspx?BoardID=2", topic));
            Assert.Contains("45秒内论坛不连续重复发贴", b.Post("Topic_Add.aspx?BoardID=2", topic));

            Assert.Equal("操作成功", Alert(admin.Submit("admin/Admin_Config.aspx", ("Is_Open", "0"), ("Submit1", "保存设置"))));
            Assert.Contains("论坛暂时关闭", forum.Browser().Get("Index.aspx"));
        }
        finally
        {
            admin.Submit("admin/Admin_Config.aspx", ("Bbs_Name", old[0]), ("Reg_Coin", old[1]), ("Reg_Point", old[2]), ("Topic_PerTime", old[3]), ("Is_Open", "1"), ("Submit1", "保存设置"));
        }
        Assert.Contains(old[0], forum.Browser().Get("Index.aspx"));
    }

    [Fact]
    public void BoardsAreAddedEditedMovedAndDeletedAndTheForumShowsIt()
    {
        var admin = forum.Admin();
        string master = Fresh("m"), other = Fresh("m");
        var masters = new[] { Member(master), Member(other) };
        string cat = Fresh("分类"), first = Fresh("版面"), second = Fresh("版面");
        string catID = AddBoard(admin, "0", cat, ("Board_AllowTopic", "0"));
        string firstID = AddBoard(admin, catID, first, ("Board_TitleColor", "#FF0000"), ("Board_Content", "说明" + first), ("Board_Rule", "规则" + first),
            ("Board_Master", master + "\r\n" + other), ("Board_TopicPerPage", "15"), ("Board_ReplyPerPage", "8"));
        string secondID = AddBoard(admin, catID, second);
        Assert.Equal($"{catID}|1|{catID}|#FF0000|15|8||{master}|{other}|", forum.Scalar($"Select Board_FatherID,Board_Depth,Board_RootID,Board_TitleColor,Board_TopicPerPage,Board_ReplyPerPage,Board_Master From Pellenex_Board Where ID={firstID}"));
        Assert.Equal("2", forum.Scalar($"Select Board_ChildNum From Pellenex_Board Where ID={catID}"));
        Assert.Equal("版主", forum.User(master, "User_Level"));
        Assert.All(masters, m => Assert.DoesNotContain("没有权限", m.Get($"Board_Manage.aspx?BoardID={firstID}")));

        string home = forum.Browser().Get("Index.aspx");
        Assert.Contains("<font color=#FF0000>" + first + "</font>", home);
        Assert.True(home.IndexOf("说明" + first) < home.IndexOf(">" + second + "<"));
        string board = forum.Browser().Get($"Board.aspx?BoardID={firstID}");
        Assert.Contains("规则" + first, board);
        Assert.Contains(master, board);

        string form = admin.Get($"admin/Admin_BoardAdd.aspx?ID={firstID}");
        Assert.Contains($"value=\"{first}\" name=\"Board_Title\"", form);
        Assert.Contains(AllGroups, form);
        string renamed = Fresh("改名");
        forum.Sql($"Update Pellenex_User Set User_Point=500 Where User_Name='{other}'");
        Assert.Equal("操作成功", Alert(admin.Submit($"admin/Admin_BoardAdd.aspx?ID={firstID}", form,
            new[] { ("Board_Title", renamed), ("Board_Master", ""), ("Board_IsLock", "1"), ("Submit1", "提交") }.Concat(Groups("D2", AllGroups.Split(','))).ToArray())));
        Assert.Equal("1", forum.Scalar($"Select Board_IsLock From Pellenex_Board Where ID={firstID}"));
        Assert.Equal("新手上路", forum.User(master, "User_Level"));
        Assert.Equal("中级会员", forum.User(other, "User_Level"));
        Assert.Contains(renamed, forum.Browser().Get("Index.aspx"));

        string order(string id) => forum.Scalar($"Select Board_Order From Pellenex_Board Where ID={id}");
        Assert.Equal("上移成功", Alert(admin.Get($"admin/Admin_Board.aspx?Action=MoveUp&ID={secondID}&Order={order(secondID)}&FatherID={catID}")));
        home = forum.Browser().Get("Index.aspx");
        Assert.True(home.IndexOf(">" + second + "</font>") < home.IndexOf(">" + renamed + "</font>"));
        Assert.Equal("已经是最顶了", Alert(admin.Get($"admin/Admin_Board.aspx?Action=MoveUp&ID={secondID}&Order={order(secondID)}&FatherID={catID}")));
        Assert.Equal("下移成功", Alert(admin.Get($"admin/Admin_Board.aspx?Action=MoveDown&ID={secondID}&Order={order(secondID)}&FatherID={catID}")));
        Assert.True(int.Parse(order(firstID)) < int.Parse(order(secondID)));
        string root(string id) => forum.Scalar($"Select Board_RootID From Pellenex_Board Where ID={id}");
        string catRoot = root(catID);
        Assert.Equal("上移成功", Alert(admin.Get($"admin/Admin_Board.aspx?Action=MoveUp&ID={catID}&Order={order(catID)}&FatherID=0")));
        Assert.True(int.Parse(root(catID)) < int.Parse(catRoot) && root(secondID) == root(catID));
        Assert.Equal("下移成功", Alert(admin.Get($"admin/Admin_Board.aspx?Action=MoveDown&ID={catID}&Order={order(catID)}&FatherID=0")));
        Assert.Equal(catRoot, root(catID));
        Assert.Contains($"Admin_Board.aspx?Action=Del&ID={catID}", admin.Get("admin/Admin_Board.aspx"));

        new HttpClient().GetAsync(forum.Url($"admin/Admin_Board.aspx?Action=Del&ID={secondID}")).Wait();
        Assert.Equal("1", forum.Scalar($"Select Count(*) From Pellenex_Board Where ID={secondID}"));
        Assert.Equal("该版含有子版面,请先删除子版面", Alert(admin.Get($"admin/Admin_Board.aspx?Action=Del&ID={catID}")));
        foreach (string id in new[] { firstID, secondID, catID })
            Assert.Equal("删除成功", Alert(admin.Get($"admin/Admin_Board.aspx?Action=Del&ID={id}")));
        Assert.Equal("0", forum.Scalar($"Select Count(*) From Pellenex_Board Where ID In ({firstID},{secondID},{catID})"));
        Assert.Equal("0", forum.Scalar($"Select Count(*) From Pellenex_Permision Where Permision_BoardID In ({firstID},{secondID},{catID})"));
        Assert.DoesNotContain(cat, forum.Browser().Get("Index.aspx"));
    }

    [Fact]
    public void BoardAddRefusesAMasterWhoIsNotAMember()
    {
        var admin = forum.Admin();
        string title = Fresh("版面"), nobody = Fresh("nobody");
        string page = admin.Submit("admin/Admin_BoardAdd.aspx", ("BigBoard_List", "1"), ("Board_Title", title), ("Board_Master", nobody), ("D2", "5"), ("Submit1", "提交"));
        Assert.Equal(nobody + "数据不存在", Alert(page));
        Assert.Equal("0", forum.Scalar($"Select Count(*) From Pellenex_Board Where Board_Title='{title}'"));

        forum.Member(out string master);
        string id = AddBoard(admin, "1", title, ("Board_Master", master));
        string edit = $"admin/Admin_BoardAdd.aspx?ID={id}";
        Assert.Equal(nobody + "数据不存在", Alert(admin.Submit(edit, admin.Get(edit), ("Board_Master", nobody), ("Submit1", "提交"))));
        Assert.Equal("版主", forum.User(master, "User_Level"));
        Assert.Equal($"|{master}|", forum.Scalar($"Select Board_Master From Pellenex_Board Where ID={id}"));
        admin.Get($"admin/Admin_Board.aspx?Action=Del&ID={id}");
    }

    [Fact]
    public void BannedAddressesAreRefusedAndOtherAddressesLetIn()
    {
        var admin = forum.Admin();
        string Ban(string list) => Alert(admin.Submit("admin/Admin_Config.aspx", ("Forbidden_IP", list), ("Submit1", "保存设置")));
        try
        {
            Assert.Equal("操作成功", Ban("127.0.0.10\r\n10.127.0.1"));
            Assert.DoesNotContain("被锁定，禁止访问论坛", forum.Browser().Get("Index.aspx"));
            Ban("127.0.0.1\r\n10.0.0.1");
            Assert.Contains("被锁定，禁止访问论坛", forum.Browser().Get("Index.aspx"));
        }
        finally
        {
            Ban("");
        }
    }

    [Fact]
    public void GroupsOfABoardAreAddedRemovedAndGivenTheirOwnRights()
    {
        var admin = forum.Admin();
        string title = Fresh("问&答");
        string id = AddBoard(admin, "1", title);
        string right = $"admin/Admin_BoardRight.aspx?ID={id}&Name={Uri.EscapeDataString(title)}";
        string list = admin.Get(right);
        Assert.Contains(WebUtility.HtmlEncode(title), admin.Get(WebUtility.HtmlDecode(Regex.Match(list, "<a href='([^']*)'>修改</a>").Groups[1].Value).Insert(0, "admin/")));
        Assert.Contains("访客", list);
        Assert.Contains("新手上路", list);
        string guestRight = forum.Scalar($"Select ID From Pellenex_Permision Where Permision_BoardID={id} And Permision_GroupID=5");

        Assert.Equal("该用户组已经存在", Alert(admin.Submit(right, list, ("Group_List", "5"), ("Button1", "添加"))));
        Assert.Equal("删除成功", Alert(admin.Get($"admin/Admin_BoardRight.aspx?DelID={guestRight}&ID={id}&Name={Uri.EscapeDataString(title)}")));
        Assert.Contains("你无权访问该版面", forum.Browser().Get($"Board.aspx?BoardID={id}"));
        list = admin.Submit(right, admin.Get(right), ("Group_List", "5"), ("Button1", "添加"));
        Assert.Contains("访客", list);
        Assert.Contains(title, forum.Browser().Get($"Board.aspx?BoardID={id}"));

        guestRight = forum.Scalar($"Select ID From Pellenex_Permision Where Permision_BoardID={id} And Permision_GroupID=5");
        string edit = $"admin/Admin_BoardRightEdit.aspx?ID={guestRight}&BoardName={Uri.EscapeDataString(title)}&GroupName={Uri.EscapeDataString("访客")}";
        string form = admin.Get(edit);
        Assert.Contains("name=\"Ptype\" value=\"1\" checked", form);
        Assert.Contains("name=\"Rights\" value=\"1\" checked", form);
        Assert.Contains("name=\"Rights\" value=\"7\">", form);
        Assert.Equal("操作成功", Alert(admin.Submit(edit, form, ("Ptype", "2"), ("Rights", "2"), ("Rights", "4"), ("Upload_Num", "3"), ("Button1", "提交"))));
        Assert.Equal("|2|4|x|3|0|0|0|0|0||2", forum.Scalar($"Select Permision_Power,Permision_Type From Pellenex_Permision Where ID={guestRight}"));
        Assert.Contains("你没有查看该版贴子列表的权限", forum.Browser().Get($"Board.aspx?BoardID={id}"));
        Assert.Contains("采用了自定义权限", admin.Get(right));

        Assert.Equal("操作成功", Alert(admin.Submit(edit, ("Ptype", "1"), ("Button1", "提交"))));
        Assert.Equal(forum.Scalar("Select Group_Power From Pellenex_Group Where ID=5") + "|1", forum.Scalar($"Select Permision_Power,Permision_Type From Pellenex_Permision Where ID={guestRight}"));
        Assert.Contains(title, forum.Browser().Get($"Board.aspx?BoardID={id}"));
        admin.Get($"admin/Admin_Board.aspx?Action=Del&ID={id}");
    }

    [Fact]
    public void SpecialGroupsAreAddedEditedAndDeletedAndTheirMembersFollow()
    {
        var admin = forum.Admin();
        string group = Fresh("组"), member = Fresh("m");
        Assert.Equal("操作成功", Alert(admin.Submit("admin/Admin_GroupAdd.aspx", ("Group_Name", group), ("Group_Color", "#123456"), ("Rights", "1"), ("Rights", "2"),
            ("Upload_Num", "4"), ("Upload_Size", "400"), ("Edit_Day1", "6"), ("Button1", "提交"))));
        string id = forum.Scalar($"Select ID From Pellenex_Group Where Group_Name='{group}'");
        Assert.Equal("#123456||1|2|x|4|400|6|300|2|2||3", forum.Scalar($"Select Group_Color,Group_Power,Group_Type From Pellenex_Group Where ID={id}"));
        Assert.Equal(forum.Scalar("Select Count(*) From Pellenex_Board"), forum.Scalar($"Select Count(*) From Pellenex_Permision Where Permision_GroupID={id}"));
        Assert.Contains(group + "&nbsp;&nbsp;<a href=Admin_GroupAdd.aspx?ID=" + id, admin.Get("admin/Admin_Group.aspx"));

        Member(member);
        forum.Sql($"Update Pellenex_User Set User_GroupID={id},User_GroupType=3,User_Level='{group}' Where User_Name='{member}'");
        var b = forum.LoggedIn(member, "secret1");
        Assert.Contains("默认版面", b.Get("Board.aspx?BoardID=2"));

        string form = admin.Get($"admin/Admin_GroupAdd.aspx?ID={id}");
        Assert.Contains($"value=\"{group}\" name=\"Group_Name\"", form);
        Assert.Contains("name=\"Rights\" value=\"2\" checked", form);
        Assert.Contains("id=\"Edit_Day1\" type=\"text\" value=\"6\"", form);
        string renamed = Fresh("组");
        Assert.Equal("操作成功", Alert(admin.Submit($"admin/Admin_GroupAdd.aspx?ID={id}", form, ("Group_Name", renamed), ("Rights", "2"), ("Button1", "提交"))));
        Assert.Equal(renamed, forum.User(member, "User_Level"));
        Assert.Equal(renamed + "||2|x|4|400|6|300|2|2|", forum.Scalar($"Select Distinct Permision_GroupName,Permision_Power From Pellenex_Permision Where Permision_GroupID={id}"));
        Assert.Contains("你没有查看该版贴子列表的权限", b.Get("Board.aspx?BoardID=2"));

        Assert.Equal("删除成功", Alert(admin.Get($"admin/Admin_Group.aspx?ID={id}")));
        Assert.Equal("0", forum.Scalar($"Select Count(*) From Pellenex_Group Where ID={id}"));
        Assert.Equal("0", forum.Scalar($"Select Count(*) From Pellenex_Permision Where Permision_GroupID={id}"));
        Assert.DoesNotContain(renamed, admin.Get("admin/Admin_Group.aspx"));
    }

    [Fact]
    public void RankGroupsAreAddedEditedAndDeletedAndMembersMoveIntoThemByPoints()
    {
        var admin = forum.Admin();
        string group = Fresh("级"), member = Fresh("m");
        Assert.Equal("操作成功", Alert(admin.Submit("admin/Admin_RegGroupAdd.aspx", ("Group_Name", group), ("Group_Point", "777001"), ("Group_Color", "#00AA00"),
            ("Rights", "1"), ("Rights", "2"), ("Upload_Num", "1"), ("Upload_Size", "100"), ("Button1", "提交"))));
        string id = forum.Scalar($"Select ID From Pellenex_Group Where Group_Name='{group}'");
        Assert.Equal("777001|2||1|2|x|1|100|10|300|2|2|", forum.Scalar($"Select Group_Point,Group_Type,Group_Power From Pellenex_Group Where ID={id}"));
        Assert.Contains($"{group}&nbsp;&nbsp;积分：777001", admin.Get("admin/Admin_Group.aspx"));

        Member(member);
        forum.Sql($"Update Pellenex_User Set User_Point=777000 Where User_Name='{member}'");
        var b = forum.LoggedIn(member, "secret1");
        Assert.Equal($"{group}|{id}", forum.User(member, "User_Level,User_GroupID"));
        Assert.Equal("没有权限", Alert(b.Get("Topic_Add.aspx?BoardID=2")));

        string form = admin.Get($"admin/Admin_RegGroupAdd.aspx?ID={id}");
        Assert.Contains("value=\"777001\" name=\"Group_Point\"", form);
        Assert.Contains("name=\"Rights\" value=\"1\" checked", form);
        Assert.Equal("操作成功", Alert(admin.Submit($"admin/Admin_RegGroupAdd.aspx?ID={id}", form, ("Group_Point", "776999"), ("Button1", "提交"))));
        Assert.Equal("776999", forum.Scalar($"Select Group_Point From Pellenex_Group Where ID={id}"));
        b.Get("User_Logout.aspx");
        b.Login(member, "secret1");
        Assert.NotEqual(id, forum.User(member, "User_GroupID"));
        Assert.Contains("Topic_Title", b.Get("Topic_Add.aspx?BoardID=2"));

        Assert.Equal("删除成功", Alert(admin.Get($"admin/Admin_Group.aspx?ID={id}")));
        Assert.Equal("0", forum.Scalar($"Select Count(*) From Pellenex_Group Where ID={id}"));
        Assert.Equal("0", forum.Scalar($"Select Count(*) From Pellenex_Permision Where Permision_GroupID={id}"));
        admin.Get("admin/Admin_Group.aspx?ID=1");
        Assert.Equal("管理员", forum.Scalar("Select Group_Name From Pellenex_Group Where ID=1"));
    }

    [Fact]
    public void NewMembersJoinTheLowestRankGroupWhateverItsName()
    {
        var admin = forum.Admin();
        string group = Fresh("Starters "), member = Fresh("m");
        Assert.Equal("操作成功", Alert(admin.Submit("admin/Admin_RegGroupAdd.aspx", ("Group_Name", group), ("Group_Point", "50"), ("Group_Color", "#00AA00"),
            ("Rights", "1"), ("Upload_Num", "1"), ("Upload_Size", "100"), ("Button1", "提交"))));
        string id = forum.Scalar($"Select ID From Pellenex_Group Where Group_Name='{group}'");
        try
        {
            Assert.Equal("注册成功", Alert(forum.Browser().Register(member)));
            Assert.Equal($"{group}|{id}|2", forum.User(member, "User_Level,User_GroupID,User_GroupType"));
        }
        finally
        {
            admin.Get($"admin/Admin_Group.aspx?ID={id}");
        }
    }
}
