using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Pellenex.Tests;

/// <summary>Administration part 3: templates, skins, emoticons, uploaded files and avatars, links, the moderators' log.</summary>
[Collection("forum")]
public class AdminLookTests(Forum forum)
{
    /// <summary>The fields of the template form as the page shows them: the name box and every section's text area.</summary>
    static List<(string, string)> TemplateFields(string page) =>
        Regex.Matches(page, "(?s)<textarea[^>]*name=\"([^\"]*)\"[^>]*>\r?\n?(.*?)</textarea>").Select(m => (m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value)))
            .Prepend(("Model_Name", Attr(Regex.Match(page, "<input[^>]*name=\"Model_Name\"[^>]*>").Value, "value"))).ToList();

    static string Value(List<(string, string)> fields, string name) => fields.First(f => f.Item1 == name).Item2;

    static (string, string)[] Set(List<(string, string)> fields, params (string, string)[] changes) =>
        fields.Select(f => changes.Any(c => c.Item1 == f.Item1) ? changes.First(c => c.Item1 == f.Item1) : f).Append(("Button1", "提交")).ToArray();

    static string[] Options(string page, string select) =>
        Regex.Matches(Regex.Match(page, "(?s)<select name=\"" + select + "\".*?</select>").Value, "value=\"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray();

    static string SkinMenu(string page) => string.Join(" ", Regex.Matches(page, "Skin.aspx\\?Path=([^>]*)>([^<]*)<").Select(m => m.Groups[1].Value + "=" + m.Groups[2].Value));

    /// <summary>Chooses the template and skin on Admin_ModelSelect.aspx: pick the template (the page posts back for its skins), then submit.</summary>
    static string Choose(Browser admin, string model, string skin)
    {
        string page = admin.Get("admin/Admin_ModelSelect.aspx");
        page = admin.PostBack("admin/Admin_ModelSelect.aspx", page, ("__EVENTTARGET", "Model_List"), ("Model_List", model));
        Assert.Contains(skin, Options(page, "Skin_List"));
        return Alert(admin.PostBack("admin/Admin_ModelSelect.aspx", page, ("__EVENTTARGET", ""), ("Model_List", model), ("Skin_List", skin), ("Submit1", "提交")));
    }

    int Board => int.Parse(forum.Scalar("Select Min(ID) From Pellenex_Board Where Board_FatherID>0"));

    [Fact]
    public void EveryPageOfThisPartSendsAVisitorWithoutTheAdminSessionToTheLogin()
    {
        var b = forum.Browser();
        string id = Fresh("");
        forum.Sql($"Insert Into Pellenex_Link (Link_Title,Link_Url,Link_Logo) Values ('l{id}','http://x/','')");
        string link = forum.Scalar($"Select ID From Pellenex_Link Where Link_Title='l{id}'");
        foreach (string page in new[] { "Model", "ModelAdd", "ModelSelect", "ModelTransfer", "Skin", "SkinAdd", "Emot", "EmotAdd", "FileSearch", "File",
                     "FaceSearch", "Face", "Link", "LinkAdd", "Log", "LogView" })
            Assert.Equal("没有权限", Alert(b.Get($"admin/Admin_{page}.aspx?ID={link}")));
        b.Login("admin", "pellenex");
        Assert.Contains("User_Code", b.Get("admin/Admin_Link.aspx"));
        b.PostBack("admin/Admin_Link.aspx", forum.Admin().Get("admin/Admin_Link.aspx"), ("DelID", link), ("Submit1", "删除"));
        Assert.Equal(link, forum.Scalar($"Select ID From Pellenex_Link Where ID={link}"));
    }

    [Fact]
    public void ATemplateSetIsAddedEditedAndChosenThenTheForumPagesRenderWithIt()
    {
        var admin = forum.Admin();
        string id = Fresh("");
        string[] inUse = forum.Scalar("Select ModelID||'|'||SkinID From Pellenex_Config").Split('|');
        var fields = TemplateFields(admin.Get("admin/Admin_ModelAdd.aspx?ID=" + inUse[0]));
        Assert.Equal(30, fields.Count);
        Assert.Contains("{$Bbs_Link}", Value(fields, "Pellenex_Index"));
        string added = admin.PostBack("admin/Admin_ModelAdd.aspx",
            Set(fields, ("Model_Name", "模板" + id), ("Pellenex_Top", $"<b>top{id}</b>" + Value(fields, "Pellenex_Top"))));
        Assert.Equal("添加成功", Alert(added));
        string model = forum.Scalar($"Select ID From Pellenex_Model Where Model_Name='模板{id}'");
        Assert.Contains("模板" + id, admin.Get("admin/Admin_Model.aspx"));

        string form = admin.Get("admin/Admin_ModelAdd.aspx?ID=" + model);
        fields = TemplateFields(form);
        Assert.StartsWith($"<b>top{id}</b>", Value(fields, "Pellenex_Top"));
        Assert.Equal("修改成功", Alert(admin.PostBack("admin/Admin_ModelAdd.aspx?ID=" + model, form,
            Set(fields, ("Pellenex_Foot", $"<i>foot, it's {id}</i>" + Value(fields, "Pellenex_Foot"))))));
        Assert.Single(forum.Sql($"Select ID From Pellenex_Model Where Model_Name='模板{id}'"));

        string skinForm = admin.Get("admin/Admin_SkinAdd.aspx");
        Assert.Equal("添加成功", Alert(admin.PostBack("admin/Admin_SkinAdd.aspx", skinForm, ("Model_List", model), ("Skin_Name", "风格" + id), ("Skin_Path", "skin/s" + id), ("Submit1", "提交"))));
        string skin = forum.Scalar($"Select ID From Pellenex_Skin Where Skin_Name='风格{id}'");
        try
        {
            Assert.Equal("操作成功", Choose(admin, model, skin));
            string home = forum.Browser().Get("Index.aspx");
            Assert.Contains($"<b>top{id}</b>", home);
            Assert.Contains($"<i>foot, it's {id}</i>", home);
            Assert.Contains($"href=\"skin/s{id}/style.css\"", home);
            Assert.Equal($"skin/s{id}=风格{id}", SkinMenu(home));
            Assert.Equal("操作失败", Alert(admin.Get($"admin/Admin_Model.aspx?Action=Del&ID={model}")));
        }
        finally
        {
            Assert.Equal("操作成功", Choose(admin, inUse[0], inUse[1]));
        }
        Assert.DoesNotContain($"top{id}", forum.Browser().Get("Index.aspx"));
        Assert.Equal("删除成功", Alert(admin.Get($"admin/Admin_Model.aspx?Action=Del&ID={model}")));
        Assert.Empty(forum.Sql($"Select ID From Pellenex_Model Where ID={model} Union Select ID From Pellenex_Skin Where Skin_ModelID={model}"));
    }

    [Fact]
    public void ATemplateSetIsExportedToTextFilesInAFolderOfTheSiteAndImportedAsANewSet()
    {
        var admin = forum.Admin();
        string id = Fresh("");
        string model = forum.Scalar("Select ModelID From Pellenex_Config");
        string page = admin.Get("admin/Admin_ModelTransfer.aspx");
        Assert.Contains(model, Options(page, "Model"));
        Assert.Equal("操作成功", Alert(admin.PostBack("admin/Admin_ModelTransfer.aspx", page, ("Model", model), ("Path_Out", $"../model_{id}/"), ("Submit2", "导出"))));
        string folder = Path.Combine(forum.Web, "model_" + id);
        Assert.Equal(30, Directory.GetFiles(folder, "*.txt").Length);
        Assert.Contains("{$Bbs_Link}", File.ReadAllText(Path.Combine(folder, "Pellenex_Index.txt")));
        File.WriteAllText(Path.Combine(folder, "Model_Name.txt"), "导入" + id);

        Assert.Equal("操作成功", Alert(admin.PostBack("admin/Admin_ModelTransfer.aspx", page, ("Model", model), ("Path_In", $"../model_{id}"), ("Submit1", "导入"))));
        string imported = forum.Scalar($"Select ID From Pellenex_Model Where Model_Name='导入{id}'");
        Assert.NotNull(imported);
        Assert.Equal(TemplateFields(admin.Get("admin/Admin_ModelAdd.aspx?ID=" + model)).Skip(1), TemplateFields(admin.Get("admin/Admin_ModelAdd.aspx?ID=" + imported)).Skip(1));

        string count = forum.Scalar("Select Count(*) From Pellenex_Model");
        Assert.Contains($"none's_{id}", Alert(admin.PostBack("admin/Admin_ModelTransfer.aspx", page, ("Path_In", $"../none's_{id}"), ("Submit1", "导入"))));
        Assert.Equal(count, forum.Scalar("Select Count(*) From Pellenex_Model"));
    }

    [Fact]
    public void SkinsAreAddedEditedAndDeletedAndTheForumsSkinMenuFollowsTheTemplateInUse()
    {
        var admin = forum.Admin();
        string id = Fresh("");
        string model = forum.Scalar("Select ModelID From Pellenex_Config");
        forum.Sql($"Insert Into Pellenex_Model (Model_Name) Values ('其它{id}')");
        string other = forum.Scalar($"Select ID From Pellenex_Model Where Model_Name='其它{id}'");
        Assert.Equal("添加成功", Alert(admin.PostBack("admin/Admin_SkinAdd.aspx", ("Model_List", model), ("Skin_Name", "甲" + id), ("Skin_Path", "skin/a" + id), ("Submit1", "提交"))));
        Assert.Equal("添加成功", Alert(admin.PostBack("admin/Admin_SkinAdd.aspx", ("Model_List", other), ("Skin_Name", "乙" + id), ("Skin_Path", "skin/b" + id), ("Submit1", "提交"))));
        string a = forum.Scalar($"Select ID From Pellenex_Skin Where Skin_Name='甲{id}' And Skin_ModelID={model}");
        string b = forum.Scalar($"Select ID From Pellenex_Skin Where Skin_Name='乙{id}' And Skin_ModelID={other}");
        string list = admin.Get("admin/Admin_Skin.aspx");
        Assert.Contains($"Admin_SkinAdd.aspx?ID={a}>", list);
        Assert.Contains($"其它{id}", list);
        string menu = SkinMenu(forum.Browser().Get("Index.aspx"));
        Assert.Contains($"skin/a{id}=甲{id}", menu);
        Assert.DoesNotContain("乙" + id, menu);

        string form = admin.Get("admin/Admin_SkinAdd.aspx?ID=" + b);
        Assert.Contains($"<option selected=\"selected\" value=\"{other}\">", form);
        form = admin.Get("admin/Admin_SkinAdd.aspx?ID=" + a);
        Assert.Contains($"value=\"skin/a{id}\"", form);
        Assert.Equal("修改成功", Alert(admin.PostBack("admin/Admin_SkinAdd.aspx?ID=" + a, form, ("Model_List", model), ("Skin_Name", "丙" + id), ("Skin_Path", "skin/c" + id), ("Submit1", "提交"))));
        Assert.Contains($"skin/c{id}=丙{id}", SkinMenu(forum.Browser().Get("Index.aspx")));

        Assert.Equal("删除成功", Alert(admin.Get($"admin/Admin_Skin.aspx?Action=Del&ID={a}")));
        Assert.DoesNotContain(id, SkinMenu(forum.Browser().Get("Index.aspx")));
        Assert.Empty(forum.Sql($"Select ID From Pellenex_Skin Where ID={a}"));
        string inUse = forum.Scalar("Select SkinID From Pellenex_Config");
        Assert.Equal("操作失败", Alert(admin.Get($"admin/Admin_Skin.aspx?Action=Del&ID={inUse}")));
        Assert.Equal(inUse, forum.Scalar($"Select ID From Pellenex_Skin Where ID={inUse}"));
    }

    [Fact]
    public void EveryImageOfAFolderIsImportedAsEmoticonsUnderItsOwnNameAndThePostingFormShowsThem()
    {
        var admin = forum.Admin();
        string id = Fresh("");
        string folder = Path.Combine(forum.Web, "images", "emot_" + id);
        Directory.CreateDirectory(folder);
        byte[] gif = File.ReadAllBytes(Path.Combine(forum.Web, "images", "boy.gif"));
        File.WriteAllBytes(Path.Combine(folder, $"Smile_{id}.GIF"), gif);
        File.WriteAllBytes(Path.Combine(folder, $"b_{id}.gif"), gif);
        string page = admin.Get("admin/Admin_EmotAdd.aspx");
        Assert.Equal("添加成功", Alert(admin.PostBack("admin/Admin_EmotAdd.aspx", page, ("Emot_Folder", $"images/emot_{id}/"), ("Submit2", "添加"))));
        string[] urls = forum.Sql($"Select Emot_URL From Pellenex_Emot Where Emot_URL Like '%{id}%' Order By Emot_URL");
        Assert.Equal(new[] { $"images/emot_{id}/b_{id}.gif", $"images/emot_{id}/Smile_{id}.GIF" }, urls);
        string form = admin.Get("Topic_Add.aspx?BoardID=" + Board);
        foreach (string url in urls)
        {
            Assert.Contains($"dansin('{url}')", form);
            Assert.Equal(gif, admin.Bytes(url));
        }
    }

    [Fact]
    public void EmoticonsAreAddedEditedReorderedListedByPageAndDeleted()
    {
        var admin = forum.Admin();
        string id = Fresh("");
        foreach (string name in new[] { "a", "b" })
            Assert.Equal("添加成功", Alert(admin.PostBack("admin/Admin_EmotAdd.aspx", ("Emot_URL", $"images/{name}{id}.gif"), ("Submit1", "提交"))));
        string[] a = forum.Scalar($"Select ID||'|'||Emot_Order From Pellenex_Emot Where Emot_URL='images/a{id}.gif'").Split('|');
        string[] b = forum.Scalar($"Select ID||'|'||Emot_Order From Pellenex_Emot Where Emot_URL='images/b{id}.gif'").Split('|');
        Assert.Equal(int.Parse(a[1]) + 1, int.Parse(b[1]));
        int page = (int.Parse(forum.Scalar($"Select Count(*) From Pellenex_Emot Where Emot_Order<={b[1]}")) + 29) / 30;
        string list = admin.Get("admin/Admin_Emot.aspx?Page=" + page);
        Assert.Contains($"<img src=\"../images/b{id}.gif\">", list);
        Assert.Contains($"Admin_Emot.aspx?Action=MoveDown&ID={a[0]}&Order={a[1]}", list);

        Assert.Equal("下移成功", Alert(admin.Get($"admin/Admin_Emot.aspx?Action=MoveDown&ID={a[0]}&Order={a[1]}")));
        Assert.Equal($"b{id}.gif a{id}.gif", string.Join(" ", forum.Sql($"Select substr(Emot_URL,8) From Pellenex_Emot Where Emot_URL Like '%{id}%' Order By Emot_Order")));
        Assert.Equal("上移成功", Alert(admin.Get($"admin/Admin_Emot.aspx?Action=MoveUp&ID={a[0]}&Order={b[1]}")));
        Assert.Equal(a[1], forum.Scalar($"Select Emot_Order From Pellenex_Emot Where ID={a[0]}"));
        string first = forum.Scalar("Select ID||'&Order='||Emot_Order From Pellenex_Emot Order By Emot_Order Limit 1");
        Assert.Equal("已经是最顶了", Alert(admin.Get("admin/Admin_Emot.aspx?Action=MoveUp&ID=" + first)));
        string last = forum.Scalar("Select ID||'&Order='||Emot_Order From Pellenex_Emot Order By Emot_Order Desc Limit 1");
        Assert.Equal("已经是最底了", Alert(admin.Get("admin/Admin_Emot.aspx?Action=MoveDown&ID=" + last)));

        string form = admin.Get("admin/Admin_EmotAdd.aspx?ID=" + a[0]);
        Assert.Contains($"value=\"images/a{id}.gif\"", form);
        Assert.DoesNotContain("Emot_Folder", form);
        Assert.Equal("修改成功", Alert(admin.PostBack("admin/Admin_EmotAdd.aspx?ID=" + a[0], form, ("Emot_URL", $"images/c{id}.gif"), ("Submit1", "提交"))));
        Assert.Contains($"dansin('images/c{id}.gif')", admin.Get("Topic_Add.aspx?BoardID=" + Board));
        Assert.Equal("数据不存在", Alert(admin.Get("admin/Admin_EmotAdd.aspx?ID=0")));

        list = admin.Get("admin/Admin_Emot.aspx");
        Assert.Equal("请选择要操作的记录", Alert(admin.PostBack("admin/Admin_Emot.aspx", list, ("Submit1", "删除"))));
        Assert.Equal("删除成功", Alert(admin.PostBack("admin/Admin_Emot.aspx", list, ("DelID", a[0]), ("DelID", b[0]), ("Submit1", "删除"))));
        Assert.Empty(forum.Sql($"Select ID From Pellenex_Emot Where Emot_URL Like '%{id}%'"));
        Assert.DoesNotContain(id, admin.Get("Topic_Add.aspx?BoardID=" + Board));
    }

    [Fact]
    public void UploadedAttachmentsAndAvatarsAreFoundByFileNameAndDeletedWithTheirFiles()
    {
        string id = Fresh("");
        var member = forum.Member("u" + id, "pass" + id);
        member.Login("u" + id, "pass" + id);
        Assert.Equal("上传成功", Alert(member.Upload($"File_Upload.aspx?BoardID={Board}&TopicID=0&ReplyID=0&Action=发表主题", "note.txt", "hello"u8.ToArray())));
        Assert.Equal("上传成功", Alert(member.Upload("Face_Upload.aspx", "me.gif", File.ReadAllBytes(Path.Combine(forum.Web, "images", "boy.gif")))));
        var admin = forum.Admin();
        foreach (string kind in new[] { "File", "Face" })
        {
            string table = kind == "File" ? "Pellenex_Upload" : "Pellenex_UploadFace";
            string[] row = forum.Scalar($"Select ID||'|'||Upload_FileName From {table} Where Upload_User='u{id}'").Split('|');
            string file = Path.Combine(forum.Web, row[1]);
            Assert.True(File.Exists(file));
            Assert.Contains("name=\"FileName\"", admin.Get($"admin/Admin_{kind}Search.aspx"));
            string list = admin.Post($"admin/Admin_{kind}.aspx", ("FileName", "%" + Path.GetFileName(row[1])));
            Assert.Contains($"name=\"UploadID\" value=\"{row[0]}\"", list);
            Assert.Contains("u" + id, list);
            Assert.DoesNotContain("UploadID", admin.Post($"admin/Admin_{kind}.aspx", ("FileName", "%nothing" + id)));
            Assert.Equal("请选择要操作的记录", Alert(admin.PostBack($"admin/Admin_{kind}.aspx", list, ("Submit1", "删除"))));
            Assert.Equal("删除成功", Alert(admin.PostBack($"admin/Admin_{kind}.aspx", list, ("UploadID", row[0]), ("Submit1", "删除"))));
            Assert.Empty(forum.Sql($"Select ID From {table} Where ID={row[0]}"));
            Assert.False(File.Exists(file));
        }
    }

    [Fact]
    public void TheFileListPagesKeepTheSearchedName()
    {
        string id = Fresh("");
        forum.Sql("Insert Into Pellenex_Upload (Upload_BoardID,Upload_TopicID,Upload_ReplyID,Upload_FileName,Upload_FileSize,Upload_User,Upload_Action,Upload_Type,Upload_AddTime) " +
                  $"Select 0,0,0,'upload_file/{id}_'||x||'.txt',1,'u','a','.txt','2026-01-01 10:00:00' From (With Recursive c(x) As (Select 1 Union All Select x+1 From c Where x<25) Select x From c)");
        var admin = forum.Admin();
        string first = admin.Post("admin/Admin_File.aspx", ("FileName", $"upload_file/{id}_%"));
        Assert.Equal(20, Regex.Matches(first, "name=\"UploadID\"").Count);
        Assert.Contains($"href=?FileName=upload_file/{id}_%&Page=2>", first);
        string second = admin.Get($"admin/Admin_File.aspx?FileName=upload_file/{id}_%25&Page=2");
        Assert.Equal(new[] { "5", "4", "3", "2", "1" }, Regex.Matches(second, $"{id}_(\\d+).txt</a>").Select(m => m.Groups[1].Value));
        Assert.Contains("2/2", second);
    }

    [Fact]
    public void LinksAreAddedEditedAndDeletedAndTheHomePageShowsThem()
    {
        var admin = forum.Admin();
        string id = Fresh("");
        Assert.Equal("添加成功", Alert(admin.PostBack("admin/Admin_LinkAdd.aspx", ("Link_Title", "文" + id), ("Link_Url", $"http://t{id}.example/"), ("Link_Logo", ""), ("Submit1", "提交"))));
        Assert.Equal("添加成功", Alert(admin.PostBack("admin/Admin_LinkAdd.aspx", ("Link_Title", "图" + id), ("Link_Url", $"http://p{id}.example/"), ("Link_Logo", $"http://p{id}.example/logo.gif"), ("Submit1", "提交"))));
        string home = forum.Browser().Get("Index.aspx");
        Assert.Contains($"<a href='http://t{id}.example/' target=_blank title=文{id}>文{id}</a>", home);
        Assert.Contains($"<img src='http://p{id}.example/logo.gif' border=0>", home);
        string text = forum.Scalar($"Select ID From Pellenex_Link Where Link_Title='文{id}'");
        string logo = forum.Scalar($"Select ID From Pellenex_Link Where Link_Title='图{id}'");

        string form = admin.Get("admin/Admin_LinkAdd.aspx?ID=" + text);
        Assert.Contains($"value=\"http://t{id}.example/\"", form);
        Assert.Equal("修改成功", Alert(admin.PostBack("admin/Admin_LinkAdd.aspx?ID=" + text, form, ("Link_Title", "新" + id), ("Link_Url", $"http://n{id}.example/"), ("Link_Logo", ""), ("Submit1", "提交"))));
        home = forum.Browser().Get("Index.aspx");
        Assert.Contains($"<a href='http://n{id}.example/' target=_blank title=新{id}>新{id}</a>", home);
        Assert.DoesNotContain("文" + id, home);
        Assert.Equal("数据不存在", Alert(admin.Get("admin/Admin_LinkAdd.aspx?ID=0")));

        string list = admin.Get("admin/Admin_Link.aspx");
        Assert.Contains($"name=\"DelID\" value=\"{logo}\"", list);
        Assert.Equal("请选择要操作的记录", Alert(admin.PostBack("admin/Admin_Link.aspx", list, ("Submit1", "删除"))));
        Assert.Equal("删除成功", Alert(admin.PostBack("admin/Admin_Link.aspx", list, ("DelID", text), ("DelID", logo), ("Submit1", "删除"))));
        Assert.DoesNotContain(id, forum.Browser().Get("Index.aspx"));
        Assert.Empty(forum.Sql($"Select ID From Pellenex_Link Where ID In ({text},{logo})"));
    }

    [Fact]
    public void TheModeratorsLogIsListedViewedInFullAndDeleted()
    {
        var admin = forum.Admin();
        string id = Fresh("");
        admin.PostTopic("日志" + id, Board);
        string topic = forum.TopicID("日志" + id);
        Assert.Equal("操作成功", Alert(admin.Get($"Topic_Edit.aspx?Action=Lock&BoardID={Board}&TopicID={topic}")));
        Assert.Equal("操作成功", Alert(admin.Get($"Topic_Edit.aspx?Action=DelLock&BoardID={Board}&TopicID={topic}")));
        string[] logs = forum.Sql($"Select ID From Pellenex_Log Where Log_TopicID={topic} Order By ID");
        Assert.Equal(2, logs.Length);

        string list = admin.Get("admin/Admin_Log.aspx");
        Assert.Contains($"name=\"LogID\" value=\"{logs[1]}\"", list);
        Assert.Contains("解锁主题", list);
        string view = admin.Get("admin/Admin_LogView.aspx?ID=" + logs[0]);
        Assert.Contains("<span id=\"Log_Type\">锁定主题</span>", view);
        Assert.Contains("<span id=\"Log_User\">admin</span>", view);
        Assert.Contains($"../Topic.aspx?BoardID={Board}&TopicID={topic}", view);
        Assert.Equal("数据不存在", Alert(admin.Get("admin/Admin_LogView.aspx?ID=0")));

        Assert.Equal("请选择要操作的记录", Alert(admin.PostBack("admin/Admin_Log.aspx", list, ("Log_Del", "删除"))));
        Assert.Equal("删除成功", Alert(admin.PostBack("admin/Admin_Log.aspx", list, logs.Select(l => ("LogID", l)).Append(("Log_Del", "删除")).ToArray())));
        Assert.Empty(forum.Sql($"Select ID From Pellenex_Log Where Log_TopicID={topic}"));
    }
}
