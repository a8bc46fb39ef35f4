/*
 * Renders one forum board page by writing HTML straight to the HTTP response. Display checks the
 * session group's power on the board and loads the board's info. It then opens one DataBase
 * connection to update online status and read the pinned topics (first page only), a page of
 * normal topics, the board's online list and the message count. After that it builds a breadcrumb
 * with hover menus from the board's ancestor path and writes the header, an optional child-board
 * table, the topic list with its pager and the footer, in that order. Each part is a Template
 * string whose {$...} placeholders are replaced, and the session "QueryNum" value is reset at the
 * start and read, then cleared, in the footer.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Pellenex.DAL;
using Pellenex.Function;
using Pellenex.Interface;
using Pellenex.Model;
using Pellenex.Enum;

// ReSharper disable once CheckNamespace
namespace Pellenex.BLL
{
    /// <summary>
    ///     版面管理
    /// </summary>
    public sealed class BoardBLL
    {
        /// <summary>
        ///     显示版面
        /// </summary>
        /// <param name="BoardID">版面ID</param>
        /// <param name="CurrentPage">当前页码</param>
        /// <param name="SizePerPage">分页显示按钮数</param>
        public static void Display(int BoardID, int CurrentPage, int SizePerPage)
        {
            var TickCount = DateTime.Now.Ticks;
            // The power record is looked up by board id and session group id, both as strings; a
            // null record is treated as no access for this group.
            var boardPower = Public.ReadBoardPower(BoardID.ToString(), Session.GroupID.ToString());
            if (boardPower == null)
            {
                Err.Deal("你无权访问该版面");
            }
            // The power string is then tested for the ViewTopicList flag through
            // Public.CheckPower, a separate gate from merely having a record.
            string strPower = boardPower.Power;
            if (!Public.CheckPower(strPower, Power.ViewTopicList))
            {
                Err.Deal("你没有查看该版贴子列表的权限");
            }

            HttpContext.Current.Session["QueryNum"] = 0;
            Public.CheckIP();

            // Both lists start empty, so when topics are not read below (topics disallowed, or the
            // page is not 1 for pinned topics) the render loops simply iterate nothing.
            var TopTopicList = new ArrayList();
            var TopicList = new ArrayList();
            string BoardOnline, Message;
            BoardOnline = Message = string.Empty;
            BoardInfo boardInfo = Public.ReadBoardInfo(BoardID.ToString());
            if (boardInfo == null)
            {
                Err.Deal("数据不存在");
            }
            int TopicPerPage = boardInfo.TopicPerPage;
            // All DAL reads share this one connection, and it is disposed before any rendering;
            // the later Public.ReadBoardInfo and ReadBoardPower calls do not take it.
            using (var db = new DataBase())
            {
                Public.CheckCookies(db);
                //更新用户在线状态
                Public.OnlineUpdate("[" + boardInfo.Title + "]--贴子列表", "Board.aspx?BoardID=" + BoardID, BoardID.ToString(), "0", db);

                if (boardInfo.AllowTopic == 1)
                {
                    if (CurrentPage == 1)
                    {
                        TopTopicList = BoardDAL.ReadTopTopic(BoardID, db);
                    }
                    TopicList = BoardDAL.ReadNormalTopic(BoardID, TopicPerPage, CurrentPage, db);
                    //取得版块在线信息
                    BoardOnline = BoardDAL.ReadBoardOnline(BoardID, db);
                }
                Message = Public.ReadMsg(db);
            }
            var Path = string.Empty;
            var LineScript = string.Empty;
            BoardInfo tempBoardInfo = null;
            // The ancestor path plus this board's id and a trailing "|" goes through
            // StrDeal.MakeID, and the comma-separated result gives the breadcrumb ids in order,
            // ending with this board.
            string[] idAry = StrDeal.MakeID(boardInfo.FatherPath + BoardID + "|").Split(',');
            foreach (string id in idAry)
            {
                tempBoardInfo = Public.ReadBoardInfo(id);
                // A board with children gets a JavaScript variable menu{ID} holding one div link
                // per child, plus a breadcrumb link whose onmouseover passes that variable to
                // showmenu; boards without children get a plain link.
                if (tempBoardInfo.ChildNum > 0)
                {
                    var ChildStr = string.Empty;
                    // ChildPath is a pipe-separated list of child ids, each looked up again
                    // through Public.ReadBoardInfo.
                    var ChildIdAry = tempBoardInfo.ChildPath.Split('|');
                    foreach (string childId in ChildIdAry)
                    {
                        BoardInfo cobInfo = Public.ReadBoardInfo(childId);
                        ChildStr = ChildStr + "<div class=menuitems><a href=Board.aspx?BoardID=" + cobInfo.ID + ">" + cobInfo.Title + "</a></div>";
                    }
                    // LineScript collects these statements for {$Board_Menu}, and the variable
                    // name must match the one in the onmouseover on the next line. Example: board
                    // 5 with children 7 and 8 yields var menu5="<div ...>…</div><div ...>…</div>";
                    // and a link calling showmenu(event,menu5).
                    LineScript = LineScript + "var menu" + tempBoardInfo.ID + "=\"" + ChildStr + "\";";
                    // Every breadcrumb step, including the last, ends with " - " before the
                    // template receives it.
                    Path = Path + "<a href=Board.aspx?BoardID=" + tempBoardInfo.ID + " onmouseover=\"showmenu(event,menu" + tempBoardInfo.ID + ")\">" + tempBoardInfo.Title + "</a> - ";
                }
                else
                {
                    Path = Path + "<a href=Board.aspx?BoardID=" + tempBoardInfo.ID + ">" + tempBoardInfo.Title + "</a> - ";
                }
            }

            {
                // One builder is reused for the header, each topic row and the footers. It is
                // emptied with Remove after every Response.Write, so each Replace only touches the
                // template just appended.
                var Sb = new StringBuilder();
                #region 输出版块标题头

                // The header template is filled with the top banner, forum name, style path,
                // menus, the breadcrumb built above and the encoded board title.
                Sb.Append(Template.Board1);
                Sb.Replace("{$Pellenex_Top}", Public.ReplaceTop(Template.Top));
                Sb.Replace("{$Bbs_Name}", Forum.BbsName);
                Sb.Replace("{$Style_Path}", Forum.StylePath);
                Sb.Replace("{$Pellenex_Menu}", Forum.PellenexMenu);
                Sb.Replace("{$Board_Menu}", LineScript);
                Sb.Replace("{$Board_Path}", Path);
                Sb.Replace("{$Board_Title}", Filter.ReCode(boardInfo.Title));
                //显示用户的消息
                if (Session.Name != string.Empty)
                {
                    // The inbox link with the message count appears only when Session.Name is
                    // non-empty; otherwise the placeholder is replaced with nothing.
                    Sb.Replace("{$User_Msg}", "<a href=User_Msg.aspx>我的收件箱(<font color=#FF0000>" + Message + "</font>)</a>");
                }
                else
                {
                    Sb.Replace("{$User_Msg}", string.Empty);
                }
                HttpContext.Current.Response.Write(Sb.ToString());
                Sb.Remove(0, Sb.Length);

                #endregion 输出版块标题头
                #region 输出子版块列表

                // The child-board table is built in its own builder and sent in a single write
                // after the closing template is appended.
                if (boardInfo.ChildNum > 0)
                {
                    var ChildSb = new StringBuilder();
                    ChildSb.Append(Template.Index5);
                    ChildSb.Replace("{$BigBoardID}", boardInfo.ID.ToString());
                    ChildSb.Replace("{$BigBoard_Name}", "该版含有子版面");
                    ChildSb.Replace("{$Style_Path}", Forum.StylePath);
                    // sum counts the children drawn in grid mode, so it can open the first row and
                    // break rows every ChildLineNum cells.
                    int sum = 0;
                    var ChildIdAry = boardInfo.ChildPath.Split('|');
                    foreach (string childID in ChildIdAry)
                    {
                        // A child with no power record for this group is skipped entirely: it is
                        // not drawn and does not advance sum.
                        boardPower = Public.ReadBoardPower(childID, Session.GroupID.ToString());
                        if (boardPower != null)
                        {
                            string Piture = string.Empty;
                            string Logo = string.Empty;
                            tempBoardInfo = Public.ReadBoardInfo(childID);

                            // Icon choice: a locked child gets the lock icon; otherwise it gets
                            // the new icon if its ActiveTime falls on today's date, else the
                            // normal icon.
                            if (!tempBoardInfo.IsLock)
                            {
                                if (tempBoardInfo.ActiveTime.Date == DateTime.Now.Date)
                                {
                                    Piture = Forum.StylePath + "/board_new.gif";
                                }
                                else
                                {
                                    Piture = Forum.StylePath + "/board_normal.gif";
                                }
                            }
                            else
                            {
                                Piture = Forum.StylePath + "/board_lock.gif";
                            }
                            // A latest-topic title longer than 10 characters is cut to its first
                            // 10 plus "...", so a 14-character title shows 10 characters and the
                            // ellipsis. This changes the info object returned by ReadBoardInfo.
                            if (tempBoardInfo.ActiveTopicTitle.Length > 10)
                            {
                                tempBoardInfo.ActiveTopicTitle = tempBoardInfo.ActiveTopicTitle.Substring(0, 10) + "...";
                            }
                            if (tempBoardInfo.Face != string.Empty)
                            {
                                Logo = "<img src=" + tempBoardInfo.Face + ">";
                            }

                            // ChildOrderType 0 appends a list row per child. Any other value
                            // builds a grid: with ChildLineNum 3 and five children, "<tr>" comes
                            // before the first cell and "</tr><tr>" after the third. The modulo
                            // requires ChildLineNum to be nonzero.
                            if (boardInfo.ChildOrderType == 0)
                            {
                                ChildSb.Append(Template.Index6);
                            }
                            else
                            {
                                sum++;
                                if (sum == 1)
                                {
                                    ChildSb.Append("<tr>");
                                }
                                ChildSb.Append(Template.Index7);
                                if (sum % boardInfo.ChildLineNum == 0)
                                {
                                    ChildSb.Append("</tr><tr>");
                                }
                            }

                            // These replacements run over the whole builder, but the placeholders
                            // of earlier children were already filled, so only the cell just
                            // appended receives this child's values.
                            ChildSb.Replace("{$Board_ID}", tempBoardInfo.ID.ToString());
                            ChildSb.Replace("{$Board_Pic}", Piture);
                            ChildSb.Replace("{$Board_Title}", "<font color=" + tempBoardInfo.TitleColor + ">" + Filter.ReCode(tempBoardInfo.Title) + "</font>");
                            ChildSb.Replace("{$Board_Face}", Logo);
                            ChildSb.Replace("{$Board_Content}", Filter.ReCode(tempBoardInfo.Content));
                            // An empty master list is shown as a highlighted placeholder;
                            // otherwise the pipe-separated master names are joined with a
                            // non-breaking space.
                            if (tempBoardInfo.Master.Trim() == string.Empty)
                            {
                                tempBoardInfo.Master = "<span class=HightlightColor>暂无版主</span>";
                            }
                            ChildSb.Replace("{$Board_Master}", tempBoardInfo.Master.Replace("|", "&nbsp;"));
                            ChildSb.Replace("{$Board_ActiveTopic}", Filter.ReCode(tempBoardInfo.ActiveTopicTitle));
                            ChildSb.Replace("{$Board_ActiveTopicID}", tempBoardInfo.ActiveTopicID.ToString());
                            ChildSb.Replace("{$Board_ActiveBoardID}", tempBoardInfo.ActiveBoardID.ToString());
                            ChildSb.Replace("{$Board_ActiveUser}", Filter.ReCode(tempBoardInfo.ActiveUser));
                            ChildSb.Replace("{$Board_ActiveTime}", tempBoardInfo.ActiveTime.ToString());
                            ChildSb.Replace("{$Board_TodayTopic}", tempBoardInfo.TodayTopic.ToString());
                            ChildSb.Replace("{$Board_TodayReply}", tempBoardInfo.TodayReply.ToString());
                            // Today's post count is derived as replies plus topics; 3 topics and
                            // 12 replies show 15.
                            ChildSb.Replace("{$Board_TodayPost}", (tempBoardInfo.TodayReply + tempBoardInfo.TodayTopic).ToString());
                            ChildSb.Replace("{$Board_TotalTopic}", tempBoardInfo.TotalTopic.ToString());
                            ChildSb.Replace("{$Board_TotalReply}", tempBoardInfo.TotalReply.ToString());
                            ChildSb.Replace("{$Style_Path}", Forum.StylePath);
                        }
                    }
                    ChildSb.Append(Template.Index8);
                    HttpContext.Current.Response.Write(ChildSb.ToString());
                    ChildSb = null;
                }

                #endregion 输出子版块列表
                #region 输出贴子列表

                if (boardInfo.AllowTopic == 1)
                {
                    Sb.Append(Template.Board2);
                    Sb.Replace("{$Style_Path}", Forum.StylePath);
                    Sb.Replace("{$BoardID}", BoardID.ToString());
                    Sb.Replace("{$Board_Title}", boardInfo.Title);
                    Sb.Replace("{$Board_Rule}", boardInfo.Rule);
                    if (boardInfo.Master.Trim() == string.Empty)
                    {
                        boardInfo.Master = "暂无版主";
                    }
                    // Masters are joined here with two non-breaking spaces, and an empty list
                    // becomes a plain "no moderator" text.
                    Sb.Replace("{$Board_Master}", boardInfo.Master.Replace("|", "&nbsp;&nbsp;"));
                    Sb.Replace("{$Bbs_Online}", Forum.OnlineUser.ToString());
                    Sb.Replace("{$Board_Online}", BoardOnline);
                    // Both {$Board_Topic} and {$Board_TotalTopic} receive TotalTopic.
                    Sb.Replace("{$Board_Topic}", boardInfo.TotalTopic.ToString());
                    Sb.Replace("{$Board_TotalTopic}", boardInfo.TotalTopic.ToString());
                    Sb.Replace("{$Board_TotalReply}", boardInfo.TotalReply.ToString());
                    Sb.Replace("{$Board_TodayTopic}", boardInfo.TodayTopic.ToString());
                    Sb.Replace("{$Board_TodayReply}", boardInfo.TodayReply.ToString());
                    HttpContext.Current.Response.Write(Sb.ToString());
                    Sb.Remove(0, Sb.Length);

                    // strPicture is shared by every row, and each row assigns it before the
                    // template is filled.
                    string strPicture = string.Empty;

                    if (CurrentPage == 1)
                    {
                        foreach (TopicInfo tpcTop in TopTopicList)
                        {
                            // On boards that need confirmation, an unconfirmed topic is shown only
                            // to its author, found by comparing AddUserID with Session.ID as
                            // strings.
                            if (boardInfo.NeedConfirm == 1 && tpcTop.IsConfirm == 0)
                            {
                                if (tpcTop.AddUserID.ToString() != Session.ID)
                                {
                                    continue;
                                }
                            }
                            // Pinned topics with Active 1 get the main-top icon and MainTop_Link
                            // class, and the others get the top icon and Top_Link. In both cases
                            // good topics also get good.gif after the link.
                            if (tpcTop.Active == 1)
                            {
                                strPicture = Forum.StylePath + "/topic_maintop.gif";
                                if (tpcTop.IsGood)
                                {
                                    tpcTop.Title = "<a href=Topic.aspx?BoardID=" + tpcTop.BoardID + "&TopicID=" + tpcTop.ID + " class=MainTop_Link>" + tpcTop.Title + "</a>&nbsp;&nbsp;<img src='" + Forum.StylePath + "/good.gif' border=0>";
                                }
                                else
                                {
                                    tpcTop.Title = "<a href=Topic.aspx?BoardID=" + tpcTop.BoardID + "&TopicID=" + tpcTop.ID + " class=MainTop_Link>" + tpcTop.Title + "</a>";
                                }
                            }
                            else
                            {
                                strPicture = Forum.StylePath + "/topic_top.gif";
                                if (tpcTop.IsGood)
                                {
                                    tpcTop.Title = "<a href=Topic.aspx?BoardID=" + tpcTop.BoardID + "&TopicID=" + tpcTop.ID + " class=Top_Link>" + tpcTop.Title + "</a>&nbsp;&nbsp;<img src='" + Forum.StylePath + "/good.gif' border=0>";
                                }
                                else
                                {
                                    tpcTop.Title = "<a href=Topic.aspx?BoardID=" + tpcTop.BoardID + "&TopicID=" + tpcTop.ID + " class=Top_Link>" + tpcTop.Title + "</a>";
                                }
                            }
                            // Together, the nested year, month and day checks mean "added today",
                            // which appends the new icon to the title.
                            if (tpcTop.AddTime.Year == DateTime.Now.Year)
                            {
                                if (tpcTop.AddTime.Month == DateTime.Now.Month)
                                {
                                    if (tpcTop.AddTime.Day == DateTime.Now.Day)
                                    {
                                        tpcTop.Title = tpcTop.Title + "&nbsp;&nbsp;<img src=" + Forum.StylePath + "/new.gif align=absmiddle>";
                                    }
                                }
                            }

                            Sb.Append(Template.Board3);
                            Sb.Replace("{$Style_Path}", Forum.StylePath);
                            Sb.Replace("{$Topic_Title}", tpcTop.Title);
                            // The follow-page links come from PageLead.GetFollowPage, which is
                            // passed the topic's own BoardID and reply count along with the
                            // constant 10.
                            Sb.Replace("{$Topic_Page}", PageLead.GetFollowPage(tpcTop.BoardID, tpcTop.ID, tpcTop.Reply, 10, Forum.StylePath));
                            Sb.Replace("{$Topic_Pic}", strPicture);
                            Sb.Replace("{$Topic_AddUser}", tpcTop.AddUser);
                            Sb.Replace("{$Topic_Reply}", tpcTop.Reply.ToString());
                            Sb.Replace("{$Topic_Click}", tpcTop.Click.ToString());
                            Sb.Replace("{$Topic_LastReplyUser}", tpcTop.LastReplyUser);
                            Sb.Replace("{$Topic_LastReplyTime}", tpcTop.LastReplyTime.ToString());
                            HttpContext.Current.Response.Write(Sb.ToString());
                            Sb.Remove(0, Sb.Length);
                        }
                    }
                    // Normal rows choose their icon by later assignments overriding earlier ones:
                    // lock over vote over good over hot or normal. A good, locked topic with 20
                    // replies is set hot, then good, and ends up with lock.
                    foreach (TopicInfo tpc in TopicList)
                    {
                        if (boardInfo.NeedConfirm == 1 && tpc.IsConfirm == 0)
                        {
                            if (tpc.AddUserID.ToString() != Session.ID)
                            {
                                continue;
                            }
                        }
                        // Only more than 10 replies counts as hot; exactly 10 uses the normal
                        // icon.
                        if (tpc.Reply > 10)
                        {
                            strPicture = Forum.StylePath + "/topic_hot.gif";
                        }
                        else
                        {
                            strPicture = Forum.StylePath + "/topic_normal.gif";
                        }
                        // The title link is Good_Link with good.gif for good topics. Otherwise it
                        // is Normal_Link, wrapped in a font color when Mode is TopicMode.Color.
                        if (tpc.IsGood)
                        {
                            tpc.Title = "<a href=Topic.aspx?BoardID=" + BoardID + "&TopicID=" + tpc.ID + " class=Good_Link>" + tpc.Title + "</a>&nbsp;&nbsp;<img src='" + Forum.StylePath + "/good.gif' border=0>";
                            strPicture = Forum.StylePath + "/topic_good.gif";
                        }
                        else if (tpc.Mode == TopicMode.Color)
                        {
                            tpc.Title = "<a href=Topic.aspx?BoardID=" + BoardID + "&TopicID=" + tpc.ID + " class=Normal_Link><font color=" + tpc.TitleColor + ">" + tpc.Title + "</font></a>";
                        }
                        else
                        {
                            tpc.Title = "<a href=Topic.aspx?BoardID=" + BoardID + "&TopicID=" + tpc.ID + " class=Normal_Link>" + tpc.Title + "</a>";
                        }
                        if (tpc.VoteNum != 0)
                        {
                            strPicture = Forum.StylePath + "/topic_vote.gif";
                        }
                        if (tpc.IsLock)
                        {
                            strPicture = Forum.StylePath + "/topic_lock.gif";
                        }
                        if (tpc.AddTime.Year == DateTime.Now.Year)
                        {
                            if (tpc.AddTime.Month == DateTime.Now.Month)
                            {
                                if (tpc.AddTime.Day == DateTime.Now.Day)
                                {
                                    tpc.Title = tpc.Title + "&nbsp;&nbsp;<img src=" + Forum.StylePath + "/new.gif align=absmiddle>";
                                }
                            }
                        }

                        Sb.Append(Template.Board3);
                        Sb.Replace("{$Style_Path}", Forum.StylePath);
                        Sb.Replace("{$Topic_Title}", tpc.Title);
                        // Normal rows link and page with the page's BoardID, while pinned rows
                        // above use each topic's own BoardID.
                        Sb.Replace("{$Topic_Page}", PageLead.GetFollowPage(BoardID, tpc.ID, tpc.Reply, 10, Forum.StylePath));
                        Sb.Replace("{$Topic_Pic}", strPicture);
                        Sb.Replace("{$Topic_AddUser}", tpc.AddUser);
                        Sb.Replace("{$Topic_Reply}", tpc.Reply.ToString());
                        Sb.Replace("{$Topic_Click}", tpc.Click.ToString());
                        Sb.Replace("{$Topic_LastReplyUser}", tpc.LastReplyUser);
                        Sb.Replace("{$Topic_LastReplyTime}", tpc.LastReplyTime.ToString());
                        HttpContext.Current.Response.Write(Sb.ToString());
                        Sb.Remove(0, Sb.Length);
                    }

                    // After the rows, the list footer gets the board selector and a pager computed
                    // from TopicCount, TopicPerPage, CurrentPage and SizePerPage.
                    Sb.Append(Template.Board4);
                    Sb.Replace("{$Style_Path}", Forum.StylePath);
                    Sb.Replace("{$BoardID}", BoardID.ToString());
                    Sb.Replace("{$Board_Select}", Forum.BoardSelect);
                    Sb.Replace("{$Board_Page}", PageLead.GetBoardPage(BoardID, boardInfo.TopicCount, TopicPerPage, CurrentPage, SizePerPage, Forum.StylePath));
                    HttpContext.Current.Response.Write(Sb.ToString());
                    Sb.Remove(0, Sb.Length);
                }

                #endregion 输出贴子列表

                // The page footer is written whether or not the topic section ran.
                Sb.Append(Template.Board5);
                Sb.Replace("{$Style_Path}", Forum.StylePath);
                Sb.Replace("{$Pellenex_Foot}", Forum.CopyRight + Template.Foot);
                long TickCountAfter;
                TickCountAfter = DateTime.Now.Ticks;
                // A tick is 100 nanoseconds, so multiplying by 0.0000001 gives seconds; 2,500,000
                // elapsed ticks show as 0.25.
                Sb.Replace("{$RunTime}", ((TickCountAfter - TickCount) * 0.0000001).ToString());
                Sb.Replace("{$QueryNum}", HttpContext.Current.Session["QueryNum"].ToString());
                HttpContext.Current.Session["QueryNum"] = null;
                HttpContext.Current.Response.Write(Sb.ToString());
            }
        }
    }
}
