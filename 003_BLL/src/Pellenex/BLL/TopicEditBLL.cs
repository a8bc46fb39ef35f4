/*
 * Renders and carries out moderator actions on a single forum topic: the forms for editing,
 * deleting, featuring and moving it, and the edit, delete, feature, unfeature, move, pin, global
 * pin, unpin, lock, unlock, hide and unhide operations. Display builds an HTML page by appending
 * template fragments to a StringBuilder, then substitutes "{$...}" placeholders and writes the
 * page to the current response. Each action method opens a DataBase and calls the matching
 * TopicEditDAL routine. It writes a LogInfo row through Public.InsertLog on that same DataBase,
 * may send a message to the author, and ends with Script.Alert and a redirect URL. CheckEditRight
 * reloads the topic through its ref parameter and decides whether the current user may act: by
 * being a master of the board or an ancestor board, by session level, or by the group's board
 * power bits.
 */
using System;
using System.Web;
using System.Text;
using System.Data.OleDb;

using Pellenex.Enum;
using Pellenex.Function;
using Pellenex.Model;
using Pellenex.DAL;

namespace Pellenex.BLL
{
    /// <summary>
    /// A stateless holder of static methods; the state it reads comes from Forum, Session, Template
    /// and the current HTTP context.
    /// </summary>
    public sealed class TopicEditBLL
    {
        /// <summary>
        /// Action selects the form to render: "Edit", "Del", "Good" or "Move", and any other value
        /// writes nothing. The branches are separate ifs, but Action equals at most one of these
        /// strings, so at most one runs. CurrentPage is placed only in the Del, Good and Move
        /// pages.
        /// </summary>
        public static void Display(TopicInfo topic, string Action, int CurrentPage)
        {
            /*
             *编辑本主题
             */
            if (Action == "Edit")
            {
                // The DataBase is opened only to record the user's online location (an action
                // label and the topic URL). It is disposed before any rendering starts.
                using (DataBase DB = new DataBase())
                {
                    //在线统计 Start
                    Public.OnlineUpdate("编辑回复", "Topic.aspx?BoardID=" + topic.BoardID + "&TopicID=" + topic.ID, topic.BoardID.ToString(), topic.ID.ToString(), DB);
                    //在线统计 End
                }

                // Fragment order matters: StringBuilder.Replace only changes text already
                // appended, so every fragment that holds a placeholder must be in the builder
                // before that placeholder is replaced.
                StringBuilder builder = new StringBuilder();
                builder.Append(Template.TopicEdit1);
                builder.Append(Template.TopicEdit2);

                // The readable type label starts as the ordinary-post label, and whichever mode
                // branch matches overwrites it. Reply mode changes only this label and appends no
                // extra fragment.
                string TopicType = "普通贴";

                if (topic.Mode == TopicMode.Reply)
                {
                    TopicType = "回复可见贴";
                }

                // Each mode branch appends its own fragment and fills that fragment's placeholders
                // at once. A topic has one Mode, so at most one of TopicEdit3 to TopicEdit6 is
                // added.
                if (topic.Mode == TopicMode.Vote)
                {
                    builder.Append(Template.TopicEdit3);

                    // Vote data is looked up by the topic's VoteNum, not by its ID.
                    VoteInfo vote = TopicEditDAL.ReadVoteInfo(topic.VoteNum);
                    builder.Replace("{$Vote_Type}", vote.Type.ToString());
                    // Options are stored joined by '|', and turning each '|' into a newline shows
                    // one option per line; for example, stored "Yes|No|Maybe" appears as three
                    // lines.
                    builder.Replace("{$Vote_Content}", vote.Content.Trim().Replace("|", "\n"));

                    TopicType = "投票贴";
                }
                if (topic.Mode == TopicMode.Right)
                {
                    builder.Append(Template.TopicEdit4);

                    // Group_List gets the ReadGroup output called with a second argument of 1, and
                    // Group_List1 below gets the one-argument call. Both take their ids from
                    // topic.State through StrDeal.MakeID.
                    builder.Replace("{$Group_List}", TopicEditDAL.ReadGroup(StrDeal.MakeID(topic.State), 1));

                    // State is trimmed first, so a State made only of spaces counts as empty and
                    // leaves Group_List1 blank without calling ReadGroup.
                    if (topic.State.Trim() != String.Empty)
                    {
                        builder.Replace("{$Group_List1}", TopicEditDAL.ReadGroup(StrDeal.MakeID(topic.State)));
                    }
                    else
                    {
                        builder.Replace("{$Group_List1}", string.Empty);
                    }

                    TopicType = "权限贴";
                }
                if (topic.Mode == TopicMode.Color)
                {
                    builder.Append(Template.TopicEdit5);

                    // In Color mode the stored TitleColor is placed into the form unencoded.
                    builder.Replace("{$Title_Color}", topic.TitleColor);

                    TopicType = "颜色标题贴";
                }
                if (topic.Mode == TopicMode.Coin)
                {
                    builder.Append(Template.TopicEdit6);

                    // The current coin price goes into the form as its decimal string.
                    builder.Replace("{$Topic_Coin}", topic.Coin.ToString());

                    TopicType = "金币购买贴";
                }

                // TopicEdit7 and the closing TopicEdit11 are appended after the mode fragment, so
                // the shared placeholders below are resolved across the whole page.
                builder.Append(Template.TopicEdit7);

                builder.Append(Template.TopicEdit11);

                // These four page-frame placeholders are filled in the same way in every Display
                // branch.
                builder.Replace("{$Bbs_Name}", Forum.BbsName);
                builder.Replace("{$Pellenex_Top}", Public.ReplaceTop(Template.Top));
                builder.Replace("{$Style_Path}", Forum.StylePath);
                builder.Replace("{$Pellenex_Foot}", Template.Foot);

                builder.Replace("{$BoardID}", topic.BoardID.ToString());
                builder.Replace("{$TopicID}", topic.ID.ToString());

                builder.Replace("{$Pellenex_Emot}", Forum.Emot);
                // Title and content are HTML-encoded so that any markup in them shows as text
                // inside the form fields and is not parsed by the browser.
                builder.Replace("{$Topic_Title}", HttpUtility.HtmlEncode(topic.Title));
                builder.Replace("{$Topic_Content}", HttpUtility.HtmlEncode(topic.Content));
                // Topic_Type gets the enum member name of the mode, while Topic_TypeName gets the
                // readable label chosen above.
                builder.Replace("{$Topic_Type}", topic.Mode.ToString());
                builder.Replace("{$Topic_TypeName}", TopicType);

                // The page is written straight to the response; Display returns nothing and does
                // not end the response.
                HttpContext.Current.Response.Write(builder.ToString());
            }

            /*
             *删除主题
             */
            if (Action == "Del")
            {
                // The delete branch first records the online location with the delete label, as
                // every branch does.
                using (DataBase DB = new DataBase())
                {
                    //在线统计 Start
                    Public.OnlineUpdate("删除主题", "Topic.aspx?BoardID=" + topic.BoardID + "&TopicID=" + topic.ID, topic.BoardID.ToString(), topic.ID.ToString(), DB);
                    //在线统计 End
                }

                StringBuilder builder = new StringBuilder();
                builder.Append(Template.TopicEdit1);
                // TopicEdit8 is the delete form; it is filled with the title, the author, the coin
                // and point inputs and the page number.
                builder.Append(Template.TopicEdit8);
                builder.Append(Template.TopicEdit11);

                builder.Replace("{$Bbs_Name}", Forum.BbsName);
                builder.Replace("{$Pellenex_Top}", Public.ReplaceTop(Template.Top));
                builder.Replace("{$Style_Path}", Forum.StylePath);
                builder.Replace("{$Pellenex_Foot}", Template.Foot);

                builder.Replace("{$BoardID}", topic.BoardID.ToString());
                builder.Replace("{$TopicID}", topic.ID.ToString());

                builder.Replace("{$Topic_Title}", HttpUtility.HtmlEncode(topic.Title));
                builder.Replace("{$Topic_AddUser}", topic.AddUser);

                // Power is looked up for the topic's board and the current user's group. A null
                // result means the group has no power entry for this board.
                BoardPowerInfo board = Public.ReadBoardPower(topic.BoardID.ToString(), Session.GroupID.ToString());

                /*
                 * 如果为空证明没有执行权限
                 */
                if (board == null)
                {
                    // With no power entry, both inputs are filled here as read-only with the
                    // forum's default deduction and a disabled opt-out checkbox. The later Replace
                    // calls then find no placeholder left and change nothing.
                    builder.Replace("{$Topic_DelCoin}", "<input type=text name=Topic_DelCoin size=14 value=" + Forum.TopicDelCoin + " readonly> <input type=checkbox name=NoDelCoin value=ON disabled> 不操作金币");
                    builder.Replace("{$Topic_DelPoint}", "<input type=text name=Topic_DelPoint size=14 value=" + Forum.TopicDelPoint + " readonly> <input type=checkbox name=NoDelPoint value=ON disabled> 不操作积分");
                }

                // Power stays empty when board is null, but the board != null tests below
                // short-circuit before CheckPower is reached.
                string Power = (board != null) ? board.Power : string.Empty;

                // Only a group whose power includes TopicCoin gets an editable coin amount and an
                // enabled checkbox to skip the coin change; every other group sees the default
                // locked. DelTopic repeats this check on submit, so it again applies the default
                // when the power is missing.
                if ((board != null) && Public.CheckPower(Power, Pellenex.Enum.Power.TopicCoin))
                {
                    builder.Replace("{$Topic_DelCoin}", "<input type=text name=Topic_DelCoin size=14 value=" + Forum.TopicDelCoin + "> <input type=checkbox name=NoDelCoin value=ON> 不操作金币");
                }
                else
                {
                    builder.Replace("{$Topic_DelCoin}", "<input type=text name=Topic_DelCoin size=14 value=" + Forum.TopicDelCoin + " readonly> <input type=checkbox name=NoDelCoin value=ON disabled> 不操作金币");
                }

                // Points follow the same rule, governed by the TopicPoint power bit instead of
                // TopicCoin.
                if ((board != null) && Public.CheckPower(Power, Pellenex.Enum.Power.TopicPoint))
                {
                    builder.Replace("{$Topic_DelPoint}", "<input type=text name=Topic_DelPoint size=14 value=" + Forum.TopicDelPoint + "> <input type=checkbox name=NoDelPoint value=ON> 不操作积分");
                }
                else
                {
                    builder.Replace("{$Topic_DelPoint}", "<input type=text name=Topic_DelPoint size=14 value=" + Forum.TopicDelPoint + " readonly> <input type=checkbox name=NoDelPoint value=ON disabled> 不操作积分");
                }

                // The page number is carried into the form, and DelTopic later uses it to redirect
                // back to the same board page.
                builder.Replace("{$CurrentPage}", CurrentPage.ToString());

                HttpContext.Current.Response.Write(builder.ToString());
            }

            /*
             *加精主题
             */
            if (Action == "Good")
            {
                // The feature branch mirrors the delete branch, using TopicEdit9 and the forum's
                // feature coin and point defaults.
                using (DataBase DB = new DataBase())
                {
                    //在线统计 Start
                    Public.OnlineUpdate("加精贴子", "Topic.aspx?BoardID=" + topic.BoardID + "&TopicID=" + topic.ID, topic.BoardID.ToString(), topic.ID.ToString(), DB);
                    //在线统计 End
                }

                StringBuilder builder = new StringBuilder();
                builder.Append(Template.TopicEdit1);
                builder.Append(Template.TopicEdit9);
                builder.Append(Template.TopicEdit11);

                builder.Replace("{$Bbs_Name}", Forum.BbsName);
                builder.Replace("{$Pellenex_Top}", Public.ReplaceTop(Template.Top));
                builder.Replace("{$Style_Path}", Forum.StylePath);
                builder.Replace("{$Pellenex_Foot}", Template.Foot);

                builder.Replace("{$BoardID}", topic.BoardID.ToString());
                builder.Replace("{$TopicID}", topic.ID.ToString());

                builder.Replace("{$Topic_Title}", HttpUtility.HtmlEncode(topic.Title));
                builder.Replace("{$Topic_AddUser}", topic.AddUser);

                // It uses the same power lookup and null handling as the delete branch. GoodTopic
                // applies the defaults again for groups that lack TopicCoin or TopicPoint.
                BoardPowerInfo board = Public.ReadBoardPower(topic.BoardID.ToString(), Session.GroupID.ToString());

                /*
                 * 如果为空证明没有执行权限
                 */
                if (board == null)
                {
                    builder.Replace("{$Topic_GoodCoin}", "<input type=text name=Topic_GoodCoin size=14 value=" + Forum.TopicGoodCoin + " readonly> <input type=checkbox name=NoGoodCoin value=ON disabled> 不操作金币");
                    builder.Replace("{$Topic_GoodPoint}", "<input type=text name=Topic_GoodPoint size=14 value=" + Forum.TopicGoodPoint + " readonly> <input type=checkbox name=NoGoodPoint value=ON disabled> 不操作积分");
                }

                // An empty Power is used when there is no entry, and the board != null guards keep
                // CheckPower from being called in that case.
                string Power = (board != null) ? board.Power : string.Empty;
                if ((board != null) && Public.CheckPower(Power, Pellenex.Enum.Power.TopicCoin))
                {
                    builder.Replace("{$Topic_GoodCoin}", "<input type=text name=Topic_GoodCoin size=14 value=" + Forum.TopicGoodCoin + "> <input type=checkbox name=NoGoodCoin value=ON> 不操作金币");
                }
                else
                {
                    builder.Replace("{$Topic_GoodCoin}", "<input type=text name=Topic_GoodCoin size=14 value=" + Forum.TopicGoodCoin + " readonly> <input type=checkbox name=NoGoodCoin value=ON disabled> 不操作金币");
                }

                if ((board != null) && Public.CheckPower(Power, Pellenex.Enum.Power.TopicPoint))
                {
                    builder.Replace("{$Topic_GoodPoint}", "<input type=text name=Topic_GoodPoint size=14 value=" + Forum.TopicGoodPoint + "> <input type=checkbox name=NoGoodPoint value=ON> 不操作积分");
                }
                else
                {
                    builder.Replace("{$Topic_GoodPoint}", "<input type=text name=Topic_GoodPoint size=14 value=" + Forum.TopicGoodPoint + " readonly> <input type=checkbox name=NoGoodPoint value=ON disabled> 不操作积分");
                }

                builder.Replace("{$CurrentPage}", CurrentPage.ToString());

                HttpContext.Current.Response.Write(builder.ToString());
            }

            /*
             *移动主题
             */
            if (Action == "Move")
            {
                using (DataBase DB = new DataBase())
                {
                    //在线统计 Start
                    Public.OnlineUpdate("移动主题", "Topic.aspx?BoardID=" + topic.BoardID + "&TopicID=" + topic.ID, topic.BoardID.ToString(), topic.ID.ToString(), DB);
                    //在线统计 End
                }

                StringBuilder builder = new StringBuilder();
                builder.Append(Template.TopicEdit1);
                // TopicEdit10 is the move form; it needs no power checks and no author field.
                builder.Append(Template.TopicEdit10);
                builder.Append(Template.TopicEdit11);

                builder.Replace("{$Bbs_Name}", Forum.BbsName);
                builder.Replace("{$Pellenex_Top}", Public.ReplaceTop(Template.Top));
                builder.Replace("{$Style_Path}", Forum.StylePath);
                builder.Replace("{$Pellenex_Foot}", Template.Foot);

                builder.Replace("{$BoardID}", topic.BoardID.ToString());
                builder.Replace("{$TopicID}", topic.ID.ToString());

                builder.Replace("{$Topic_Title}", HttpUtility.HtmlEncode(topic.Title));
                // Board_List is filled from Forum.BoardNoSelect, so the destination list is the
                // same markup for every topic.
                builder.Replace("{$Board_List}", Forum.BoardNoSelect);

                builder.Replace("{$CurrentPage}", CurrentPage.ToString());

                HttpContext.Current.Response.Write(builder.ToString());
            }
        }

        /// <summary>
        /// Saves an edited topic together with its vote data, stamps the editor and edit time, logs
        /// the change and redirects back to the topic page.
        /// </summary>
        public static void EditTopic(TopicInfo topic, VoteInfo vote, int CurrentPage)
        {
            // A title longer than 50 characters is cut to its first 50; for example, a
            // 62-character title keeps characters 0 to 49. Shorter titles are unchanged.
            if (topic.Title.Length > 50)
            {
                topic.Title = topic.Title.Substring(0, 50);
            }

            // EditUser is the session name passed through Filter.SafeCode. EditTime is the
            // server's local time converted to a string in the current culture's format.
            topic.EditUser = Filter.SafeCode(Session.Name);
            topic.EditTime = DateTime.Now.ToString();

            // The update and its log row share one DataBase, which is disposed before Script.Alert
            // runs.
            using (DataBase DB = new DataBase())
            {
                /*
                 * 修改相关信息
                 */
                TopicEditDAL.EditTopic(topic, vote, DB);

                // The log's type, title and content all carry the edit label. Coin and point
                // amounts are zero because an edit moves neither, and ReplyID is 0 in every log
                // this class writes.
                LogInfo log = new LogInfo();
                log.Type = "编辑回复";
                log.Title = "编辑回复";
                log.Content = "编辑回复";
                log.CoinNum = 0;
                log.PointNum = 0;
                log.BoardID = topic.BoardID;
                log.TopicID = topic.ID;
                log.ReplyID = 0;
                log.User = Filter.SafeCode(Session.Name);
                // User is the moderator acting and DealUser is the topic's author; both pass
                // through Filter.SafeCode.
                log.DealUser = Filter.SafeCode(topic.AddUser);
                log.Reason = string.Empty;
                log.AddTime = DateTime.Now;

                Public.InsertLog(log, DB);
            }

            Script.Alert("修改成功", "Topic.aspx?BoardID=" + topic.BoardID + "&TopicID=" + topic.ID);
        }

        /// <summary>
        /// Deletes a topic and passes the coin and point deductions to TopicEditDAL.DelTopic. It
        /// logs the removed title and content and may message the author. The submitted amounts are
        /// used only when the user's group holds the matching power on this board.
        /// </summary>
        public static void DelTopic(TopicInfo topic, int CurrentPage, int TopicDelCoin, int TopicDelPoint, string TopicDelReason, bool IsMsg)
        {
            // Power is read again here instead of being trusted from the form, so the amounts used
            // follow the same rule that Display showed.
            BoardPowerInfo board = Public.ReadBoardPower(topic.BoardID.ToString(), Session.GroupID.ToString());

            /*
             *如果返回为空代表无权限
             */
            if ((board == null) || (!Public.CheckPower(board.Power, Pellenex.Enum.Power.TopicCoin)))
            {
                // Without TopicCoin power the submitted value is replaced by the forum default;
                // for example, a submitted 0 with a default of 5 becomes 5. The coin and point
                // checks are independent of each other.
                TopicDelCoin = Convert.ToInt32(Forum.TopicDelCoin);
            }

            if ((board == null) || (!Public.CheckPower(board.Power, Pellenex.Enum.Power.TopicPoint)))
            {
                // Without TopicPoint power the point deduction falls back to the forum default in
                // the same way.
                TopicDelPoint = Convert.ToInt32(Forum.TopicDelPoint);
            }

            LogInfo log = new LogInfo();
            log.Type = "删除主题";
            log.Title = "删除主题";
            // The log keeps the removed title, HTML-encoded, and the removed content, passed
            // through Filter.HtmlCode, so a record of the text survives the delete.
            log.Content = "被删除的内容为：" + HttpUtility.HtmlEncode(topic.Title) + "<br><br>" + Filter.HtmlCode(topic.Content);
            log.CoinNum = TopicDelCoin;
            log.PointNum = TopicDelPoint;
            log.BoardID = topic.BoardID;
            log.TopicID = topic.ID;
            log.ReplyID = 0;
            log.User = Filter.SafeCode(Session.Name);
            log.DealUser = Filter.SafeCode(topic.AddUser);
            log.Reason = TopicDelReason;
            log.AddTime = DateTime.Now;

            // The message object is always created, but it is filled in and sent only when IsMsg
            // is true.
            MessageInfo message = new MessageInfo();

            // The notice holds the HTML-encoded reason and the deleted title and content in red.
            // Every message built in this class sets Type to 1.
            if (IsMsg)
            {
                message.From = Filter.SafeCode(Session.Name);
                message.To = topic.AddUser;
                message.Title = "[系统消息]你有主题被删除";
                message.Content = "删除原因：" + HttpUtility.HtmlEncode(TopicDelReason) + "<br><br>被删除的内容为<font color=red>" + Filter.SafeCode(topic.Title) + "</font><br><font color=red>" + Filter.HtmlCode(topic.Content) + "<font>";
                message.Type = 1;
            }

            using (DataBase DB = new DataBase())
            {
                /*
                 * 删除相关信息
                 */
                BoardInfo topboard = Public.ReadBoardInfo(topic.BoardID.ToString());

                // The topic's board record is read first for its FatherPath, which
                // TopicEditDAL.DelTopic receives along with the topic and the final amounts.
                TopicEditDAL.DelTopic(topic, TopicDelCoin, TopicDelPoint, topboard.FatherPath, DB);

                if (IsMsg)
                {
                    // The message goes out on the same DataBase after the delete, and the log is
                    // inserted afterwards whether or not a message was sent.
                    Public.SendMsg(message, DB);
                }

                Public.InsertLog(log, DB);
            }

            // The in-memory forum topic total drops by one for each delete, after the database
            // work is done.
            Forum.TotalTopic = Forum.TotalTopic - 1;
            // Unlike most actions here, the redirect goes to the board list at CurrentPage and not
            // to the topic.
            Script.Alert("删除成功", "Board.aspx?BoardID=" + topic.BoardID + "&Page=" + CurrentPage);
        }

        /// <summary>
        /// Marks a topic as featured and awards the author coins and points, with the amounts
        /// following the same power rule as DelTopic.
        /// </summary>
        public static void GoodTopic(TopicInfo topic, int CurrentPage, int TopicGoodCoin, int TopicGoodPoint, string TopicGoodReason, bool IsMsg)
        {
            BoardPowerInfo board = Public.ReadBoardPower(topic.BoardID.ToString(), Session.GroupID.ToString());

            /*
             *如果返回为空代表无权限
             */
            if ((board == null) || (!Public.CheckPower(board.Power, Pellenex.Enum.Power.TopicCoin)))
            {
                // Without TopicCoin power the forum's default feature award replaces the submitted
                // value. TopicPoint governs the point award below in the same way.
                TopicGoodCoin = Convert.ToInt32(Forum.TopicGoodCoin);
            }

            if ((board == null) || (!Public.CheckPower(board.Power, Pellenex.Enum.Power.TopicPoint)))
            {
                TopicGoodPoint = Convert.ToInt32(Forum.TopicGoodPoint);
            }

            LogInfo log = new LogInfo();
            log.Type = "加精贴子";
            log.Title = "加精贴子";
            log.Content = "加精贴子";
            log.CoinNum = TopicGoodCoin;
            log.PointNum = TopicGoodPoint;
            log.BoardID = topic.BoardID;
            log.TopicID = topic.ID;
            log.ReplyID = 0;
            log.User = Filter.SafeCode(Session.Name);
            log.DealUser = Filter.SafeCode(topic.AddUser);
            log.Reason = TopicGoodReason;
            log.AddTime = DateTime.Now;

            // The message is filled in only when IsMsg is set; otherwise the empty object is never
            // used.
            MessageInfo message = new MessageInfo();
            if (IsMsg)
            {
                message.From = Filter.SafeCode(Session.Name);
                message.To = topic.AddUser;
                message.Title = "[系统消息]你有文章被设为精华贴";
                // The notice states the amounts after any default substitution, so the author is
                // told what was actually awarded, not what was typed.
                message.Content = "<font color=red>" + HttpUtility.HtmlEncode(topic.Title) + "</font><br>加精原因 [" + HttpUtility.HtmlEncode(TopicGoodReason) + " ] <br>加金币：" + TopicGoodCoin.ToString() + "<br>加积分：" + TopicGoodPoint.ToString();
                message.Type = 1;
            }

            // The feature update, the log and the optional message share one DataBase. Here the
            // log is written before the message, the reverse of DelTopic.
            using (DataBase DB = new DataBase())
            {
                /*
                 * 设为精华
                 */
                TopicEditDAL.GoodTopic(topic, TopicGoodCoin, TopicGoodPoint, DB);

                Public.InsertLog(log, DB);

                if (IsMsg)
                {
                    Public.SendMsg(message, DB);
                }
            }
            // The redirect returns to the topic page and keeps CurrentPage in the URL.
            Script.Alert("操作成功", "Topic.aspx?BoardID=" + topic.BoardID + "&TopicID=" + topic.ID + "&Page=" + CurrentPage);
        }

        /// <summary>
        /// Removes featured status with zero coin and point amounts and an empty reason, applies no
        /// power check of its own, logs the change and returns to the topic.
        /// </summary>
        public static void DelGoodTopic(TopicInfo topic, int CurrentPage)
        {
            LogInfo log = new LogInfo();
            log.Type = "解除精华";
            log.Title = "解除精华";
            log.Content = "解除精华";
            log.CoinNum = 0;
            log.PointNum = 0;
            log.BoardID = topic.BoardID;
            log.TopicID = topic.ID;
            log.ReplyID = 0;
            log.User = Filter.SafeCode(Session.Name);
            log.DealUser = Filter.SafeCode(topic.AddUser);
            log.Reason = string.Empty;
            log.AddTime = DateTime.Now;

            using (DataBase DB = new DataBase())
            {
                /*
                 * 解除精华
                 */
                TopicEditDAL.DelGoodTopic(topic, DB);
                Public.InsertLog(log, DB);
            }
            Script.Alert("操作成功", "Topic.aspx?BoardID=" + topic.BoardID + "&TopicID=" + topic.ID + "&Page=" + CurrentPage);
        }

        /// <summary>
        /// Moves the topic to board MoveID, logs the move, may tell the author the reason, and
        /// redirects.
        /// </summary>
        public static void MoveTopic(TopicInfo topic, int CurrentPage, int MoveID, string MoveReason, bool IsMsg)
        {
            using (DataBase DB = new DataBase())
            {
                /*
                 * 移动主题
                 */
                TopicEditDAL.MoveTopic(topic, MoveID, DB);

                // The destination board's name is read after the move, on the same DataBase. It is
                // used in both the log text and the message.
                String MoveBoardName = TopicEditDAL.ReadBoardName(MoveID, DB);

                LogInfo log = new LogInfo();
                log.Type = "移动主题";
                log.Title = "移动主题";
                log.Content = "<font color=red>" + HttpUtility.HtmlEncode(topic.Title) + "</font>：[" + HttpUtility.HtmlEncode(MoveReason) + " ] 的原因被移动至版面：" + MoveBoardName;
                log.CoinNum = 0;
                log.PointNum = 0;
                // Unlike every other log here, BoardID is the destination board, so the entry is
                // filed under the board the topic was moved to.
                log.BoardID = MoveID;
                log.TopicID = topic.ID;
                log.ReplyID = 0;
                log.User = Filter.SafeCode(Session.Name);
                log.DealUser = Filter.SafeCode(topic.AddUser);
                log.Reason = MoveReason;
                log.AddTime = DateTime.Now;

                Public.InsertLog(log, DB);

                /*
                 * 如果要发送短信的话把操作原因发送给楼主
                 */
                if (IsMsg)
                {
                    // The message is built only when IsMsg is set. Its text repeats the log
                    // content, and it is sent inside the same using block.
                    MessageInfo message = new MessageInfo();
                    message.From = Filter.SafeCode(Session.Name);
                    message.To = topic.AddUser;
                    message.Title = "[系统消息]你有文章被移动";
                    message.Content = "<font color=red>" + HttpUtility.HtmlEncode(topic.Title) + "</font>：[" + HttpUtility.HtmlEncode(MoveReason) + " ] 的原因被移动至版面：" + MoveBoardName;
                    message.Type = 1;
                    Public.SendMsg(message, DB);
                }
            }
            // The redirect uses topic.BoardID from the passed-in topic, not MoveID.
            Script.Alert("操作成功", "Board.aspx?BoardID=" + topic.BoardID + "&Page=" + CurrentPage);
        }

        /// <summary>
        /// The pin, global pin, unpin, lock, unlock, hide and unhide methods share one pattern.
        /// Each builds a log with zero amounts and an empty reason, runs its DAL routine and
        /// InsertLog on one DataBase, then returns to the topic at CurrentPage. This method applies
        /// the global pin through TopicEditDAL.MainTopTopic.
        /// </summary>
        public static void MainTopTopic(TopicInfo topic, int CurrentPage)
        {
            LogInfo log = new LogInfo();
            log.Type = "总固顶主题";
            log.Title = "总固顶主题";
            log.Content = "总固顶主题";
            log.CoinNum = 0;
            log.PointNum = 0;
            log.BoardID = topic.BoardID;
            log.TopicID = topic.ID;
            log.ReplyID = 0;
            log.User = Filter.SafeCode(Session.Name);
            log.DealUser = Filter.SafeCode(topic.AddUser);
            log.Reason = string.Empty;
            log.AddTime = DateTime.Now;

            using (DataBase DB = new DataBase())
            {
                /*
                 * 总固顶主题
                 */
                TopicEditDAL.MainTopTopic(topic, DB);
                Public.InsertLog(log, DB);
            }
            Script.Alert("操作成功", "Topic.aspx?BoardID=" + topic.BoardID + "&TopicID=" + topic.ID + "&Page=" + CurrentPage);
        }

        /// <summary>
        /// Pins the topic through TopicEditDAL.TopTopic, using the shared log-and-redirect pattern.
        /// </summary>
        public static void TopTopic(TopicInfo topic, int CurrentPage)
        {
            LogInfo log = new LogInfo();
            log.Type = "固顶主题";
            log.Title = "固顶主题";
            log.Content = "固顶主题";
            log.CoinNum = 0;
            log.PointNum = 0;
            log.BoardID = topic.BoardID;
            log.TopicID = topic.ID;
            log.ReplyID = 0;
            log.User = Filter.SafeCode(Session.Name);
            log.DealUser = Filter.SafeCode(topic.AddUser);
            log.Reason = string.Empty;
            log.AddTime = DateTime.Now;

            using (DataBase DB = new DataBase())
            {
                /*
                 * 固顶主题
                 */
                TopicEditDAL.TopTopic(topic, DB);
                Public.InsertLog(log, DB);
            }
            Script.Alert("操作成功", "Topic.aspx?BoardID=" + topic.BoardID + "&TopicID=" + topic.ID + "&Page=" + CurrentPage);
        }

        /// <summary>
        /// Removes the pin through TopicEditDAL.DelTopTopic.
        /// </summary>
        public static void DelTopTopic(TopicInfo topic, int CurrentPage)
        {
            LogInfo log = new LogInfo();
            log.Type = "解除固顶";
            log.Title = "解除固顶";
            log.Content = "解除固顶";
            log.CoinNum = 0;
            log.PointNum = 0;
            log.BoardID = topic.BoardID;
            log.TopicID = topic.ID;
            log.ReplyID = 0;
            log.User = Filter.SafeCode(Session.Name);
            log.DealUser = Filter.SafeCode(topic.AddUser);
            log.Reason = string.Empty;
            log.AddTime = DateTime.Now;

            using (DataBase DB = new DataBase())
            {
                /*
                 * 解除固顶主题
                 */
                TopicEditDAL.DelTopTopic(topic, DB);
                Public.InsertLog(log, DB);
            }
            Script.Alert("操作成功", "Topic.aspx?BoardID=" + topic.BoardID + "&TopicID=" + topic.ID + "&Page=" + CurrentPage);
        }

        /// <summary>
        /// Locks the topic through TopicEditDAL.LockTopic.
        /// </summary>
        public static void LockTopic(TopicInfo topic, int CurrentPage)
        {
            LogInfo log = new LogInfo();
            log.Type = "锁定主题";
            log.Title = "锁定主题";
            log.Content = "锁定主题";
            log.CoinNum = 0;
            log.PointNum = 0;
            log.BoardID = topic.BoardID;
            log.TopicID = topic.ID;
            log.ReplyID = 0;
            log.User = Filter.SafeCode(Session.Name);
            log.DealUser = Filter.SafeCode(topic.AddUser);
            log.Reason = string.Empty;
            log.AddTime = DateTime.Now;

            using (DataBase DB = new DataBase())
            {
                /*
                 * 锁定主题
                 */
                TopicEditDAL.LockTopic(topic, DB);
                Public.InsertLog(log, DB);
            }
            Script.Alert("操作成功", "Topic.aspx?BoardID=" + topic.BoardID + "&TopicID=" + topic.ID + "&Page=" + CurrentPage);
        }

        /// <summary>
        /// Unlocks the topic through TopicEditDAL.DelLockTopic.
        /// </summary>
        public static void DelLockTopic(TopicInfo topic, int CurrentPage)
        {
            LogInfo log = new LogInfo();
            log.Type = "解锁主题";
            log.Title = "解锁主题";
            log.Content = "解锁主题";
            log.CoinNum = 0;
            log.PointNum = 0;
            log.BoardID = topic.BoardID;
            log.TopicID = topic.ID;
            log.ReplyID = 0;
            log.User = Filter.SafeCode(Session.Name);
            log.DealUser = Filter.SafeCode(topic.AddUser);
            log.Reason = string.Empty;
            log.AddTime = DateTime.Now;

            using (DataBase DB = new DataBase())
            {
                /*
                 * 解锁主题
                 */
                TopicEditDAL.DelLockTopic(topic, DB);
                Public.InsertLog(log, DB);
            }
            Script.Alert("操作成功", "Topic.aspx?BoardID=" + topic.BoardID + "&TopicID=" + topic.ID + "&Page=" + CurrentPage);
        }

        /// <summary>
        /// Hides the topic through TopicEditDAL.HideTopic.
        /// </summary>
        public static void HideTopic(TopicInfo topic, int CurrentPage)
        {
            LogInfo log = new LogInfo();
            log.Type = "屏蔽主题";
            log.Title = "屏蔽主题";
            log.Content = "屏蔽主题";
            log.CoinNum = 0;
            log.PointNum = 0;
            log.BoardID = topic.BoardID;
            log.TopicID = topic.ID;
            log.ReplyID = 0;
            log.User = Filter.SafeCode(Session.Name);
            log.DealUser = Filter.SafeCode(topic.AddUser);
            log.Reason = string.Empty;
            log.AddTime = DateTime.Now;

            using (DataBase DB = new DataBase())
            {
                /*
                 * 屏蔽主题
                 */
                TopicEditDAL.HideTopic(topic, DB);
                Public.InsertLog(log, DB);
            }
            Script.Alert("操作成功", "Topic.aspx?BoardID=" + topic.BoardID + "&TopicID=" + topic.ID + "&Page=" + CurrentPage);
        }

        /// <summary>
        /// Lifts the hide through TopicEditDAL.DelHideTopic.
        /// </summary>
        public static void DelHideTopic(TopicInfo topic, int CurrentPage)
        {
            LogInfo log = new LogInfo();
            log.Type = "解除屏蔽";
            log.Title = "解除屏蔽";
            log.Content = "解除屏蔽";
            log.CoinNum = 0;
            log.PointNum = 0;
            log.BoardID = topic.BoardID;
            log.TopicID = topic.ID;
            log.ReplyID = 0;
            log.User = Filter.SafeCode(Session.Name);
            log.DealUser = Filter.SafeCode(topic.AddUser);
            log.Reason = string.Empty;
            log.AddTime = DateTime.Now;

            using (DataBase DB = new DataBase())
            {
                /*
                 * 解除屏蔽
                 */
                TopicEditDAL.DelHideTopic(topic, DB);
                Public.InsertLog(log, DB);
            }
            Script.Alert("操作成功", "Topic.aspx?BoardID=" + topic.BoardID + "&TopicID=" + topic.ID + "&Page=" + CurrentPage);
        }

        /// <summary>
        /// Reloads the topic and returns true when the current user may perform the action whose
        /// power bit is Type. Masters of the topic's board or any ancestor board, and sessions at
        /// administrator or super-moderator level, pass without a power check.
        /// </summary>
        public static bool CheckEditRight(ref TopicInfo topic, int Type)
        {
            bool Result = false;
            bool IsBoardMaster = false;

            using (DataBase DB = new DataBase())
            {
                // The ref parameter is overwritten with the stored record, so the caller's
                // variable holds that copy afterwards. An ID of 0 means no such topic exists.
                topic = TopicEditDAL.ReadTopicInfo(topic, DB);

                /*
                 * 如果topic.ID为0，证明没有此贴
                 */
                if (topic.ID != 0)
                {
                    // The stored title and content are decoded with Filter.ReCode and
                    // Filter.EditReCode before they are handed back.
                    topic.Title = Filter.ReCode(topic.Title);
                    topic.Content = Filter.EditReCode(topic.Content);

                    /*
                     * 判断当前用户是否为某版网管或大区网管，如果是的话
                     * 系统将自动跳过下面的检测直接为版主赋予编辑的权限
                     */
                    BoardInfo topboard = Public.ReadBoardInfo(topic.BoardID.ToString());
                    int fatherID = topboard.FatherID;

                    // Master is a '|'-delimited list of names, and wrapping the name in '|' on
                    // both sides makes the match exact; for example, "|tom|" is found in
                    // "|ann|tom|" but not in "|tommy|".
                    if (topboard.Master.IndexOf("|" + Filter.ReCode(Session.Name) + "|") > -1)
                    {
                        IsBoardMaster = true;
                    }
                    else
                    {
                        // The loop climbs through FatherID until it reaches 0 or finds the user.
                        // For example, for board 12 with parent 4, whose parent is 0, it checks 12
                        // above, then 4, then stops.
                        while ((fatherID != 0) && (!IsBoardMaster))
                        {
                            BoardInfo father = Public.ReadBoardInfo(fatherID.ToString());
                            if (father.Master.IndexOf("|" + Filter.ReCode(Session.Name) + "|") > -1)
                            {
                                IsBoardMaster = true;
                            }
                            fatherID = father.FatherID;
                        }
                    }

                    // Only users who are neither masters nor at a bypass level fall through to the
                    // group's board power, and a missing power entry leaves Result false.
                    if ((!IsBoardMaster) && (Session.Level != "管理员") && (Session.Level != "超级版主"))
                    {
                        BoardPowerInfo board = Public.ReadBoardPower(topic.BoardID.ToString(), Session.GroupID.ToString());

                        if (board != null)
                        {
                            string Power = board.Power;

                            if (Public.CheckPower(Power, Type))
                            {
                                Result = true;
                            }
                        }

                    }
                    else
                    {
                        Result = true;
                    }
                }
                else
                {
                    // A missing topic raises an alert, and the method returns false.
                    Script.Alert("数据不存在");
                }
            }

            return Result;
        }

        /// <summary>
        /// Runs the same checks as the other overload and adds an author fallback. A user without
        /// Type may still act on their own topic if the group holds Type1 and the topic is recent
        /// enough for the action named by Type2 ("Edit" or "Del"). Any other Type2 gives the author
        /// false.
        /// </summary>
        public static bool CheckEditRight(ref TopicInfo topic, int Type, int Type1, string Type2)
        {
            bool Result = false;
            bool IsBoardMaster = false;

            using (DataBase DB = new DataBase())
            {
                topic = TopicEditDAL.ReadTopicInfo(topic, DB);

                /*
                 * 如果topic.ID为0，证明没有此贴
                 */
                if (topic.ID != 0)
                {
                    topic.Title = Filter.ReCode(topic.Title);
                    topic.Content = Filter.EditReCode(topic.Content);

                    /*
                     * 判断当前用户是否为某版网管或大区网管，如果是的话
                     * 系统将自动跳过下面的检测直接为版主赋予编辑的权限
                     */
                    BoardInfo topboard = Public.ReadBoardInfo(topic.BoardID.ToString());
                    int fatherID = topboard.FatherID;

                    if (topboard.Master.IndexOf("|" + Filter.ReCode(Session.Name) + "|") > -1)
                    {
                        IsBoardMaster = true;
                    }
                    else
                    {
                        while ((fatherID != 0) && (!IsBoardMaster))
                        {
                            BoardInfo father = Public.ReadBoardInfo(fatherID.ToString());
                            if (father.Master.IndexOf("|" + Filter.ReCode(Session.Name) + "|") > -1)
                            {
                                IsBoardMaster = true;
                            }
                            fatherID = father.FatherID;
                        }
                    }

                    if ((!IsBoardMaster) && (Session.Level != "管理员") && (Session.Level != "超级版主"))
                    {
                        BoardPowerInfo board = Public.ReadBoardPower(topic.BoardID.ToString(), Session.GroupID.ToString());

                        if (board != null)
                        {
                            string Power = board.Power;

                            if (!Public.CheckPower(Power, Type))
                            {
                                // The author match compares topic.AddUser with the raw session
                                // name, while the master check above compares the Filter.ReCode
                                // form of the name.
                                if ((topic.AddUser == Session.Name) && (Public.CheckPower(Power, Type1)))
                                {
                                    // Age counts whole calendar days and ignores time of day. For
                                    // a post made on the 3rd with TopicEditDay 2, editing is
                                    // allowed through the 5th (5 - 3 = 2) and refused on the 6th.
                                    if (Type2 == "Edit")
                                    {
                                        //检查用户是否有权限此编辑贴子
                                        if ((DateTime.Now.Date - topic.AddTime.Date).Days <= board.TopicEditDay)
                                        {
                                            Result = true;
                                        }
                                    }

                                    // Deletion uses the separate TopicDelDay limit, checked the
                                    // same way.
                                    if (Type2 == "Del")
                                    {
                                        //检查用户是否有权限此删除贴子
                                        if ((DateTime.Now.Date - topic.AddTime.Date).Days <= board.TopicDelDay)
                                        {
                                            Result = true;
                                        }
                                    }

                                }
                            }
                            else
                            {
                                // Holding the Type power allows the action on any topic in the
                                // board, whatever its author or age.
                                Result = true;
                            }

                        }
                    }
                    else
                    {
                        Result = true;
                    }
                }
                else
                {
                    Script.Alert("数据不存在");
                }
            }

            return Result;
        }
    }
}
