/*
 * Renders the forum home page by writing HTML to the current HTTP response in several chunks
 * instead of one final string. Display first refreshes shared state inside one DataBase scope:
 * daily counters, the last active time, the signed-in user's messages or a cookie check, and the
 * online counts through BbsOnline. It then fills template placeholders from the static Forum and
 * Session values and writes each section as soon as it is built. One StringBuilder is reused
 * throughout and cleared after each write. Session["QueryNum"] is set to zero at the start, and at
 * the end its value goes into the footer before it is cleared.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using Pellenex.DAL;
using Pellenex.Function;
using Pellenex.Enum;
using Pellenex.Model;

namespace Pellenex.BLL
{
    /// <summary>
    /// 论坛首页
    /// </summary>
    public sealed class IndexBLL
    {
        /// <summary>
        /// 显示论坛首页内容
        /// </summary>
        /// <param name="BigBoardID"></param>
        public static void Display(int BigBoardID)
        {   //程序开始执行时间
            // Ticks are 100-nanosecond units, and this value is subtracted from the end tick count
            // to print the elapsed seconds in the footer.
            long StartTime = DateTime.Now.Ticks;
            //sql语句执行次数
            HttpContext.Current.Session["QueryNum"] = 0;
            //检查IP地安全
            Public.CheckIP();  
            // Stays empty for guests, so {$User_Msg} only receives text when Session.Name is set.
            string UserMsg = string.Empty;
            // The DataBase is disposed when this block ends, so all database work (update check,
            // messages or cookies, online counts) finishes before any HTML is written.
            using (DataBase db = new DataBase())
            {
                //检查子动更新论坛数据
                if (IndexDAL.BbsUpdate(Forum.ActiveTime, db))
                {
                    // When BbsUpdate returns true for the previous ActiveTime, today's topic and
                    // reply counters are zeroed before the statistics section reads them.
                    Forum.TodayTopic = 0;
                    Forum.TodayReply = 0;
                }

                // Set after the check, so the next request passes this request's time to
                // BbsUpdate.
                Forum.ActiveTime = DateTime.Now;
                //读取在线用户  
                if (Session.Name != string.Empty)
                {
                    // A named user gets their message text read for the user panel.
                    UserMsg = Public.ReadMsg(db);
                }
                else
                {
                    // With no name set, cookies are checked instead and no message text is read.
                    Public.CheckCookies(db);
                }
                //在线论坛缓存信息
                BbsOnline(db);
            }
            // After every Response.Write the buffer is emptied with Remove(0, Length), so markup
            // from one section never carries into the next.
            StringBuilder content = new StringBuilder();
            content.Append(Template.Index1);
            content.Replace("{$Pellenex_Top}", Public.ReplaceTop(Template.Top));
            content.Replace("{$Bbs_Name}", Forum.BbsName);
            content.Replace("{$Style_Path}", Forum.StylePath);
            content.Replace("{$Bbs_Rule}", Forum.BbsRule);
            content.Replace("{$Pellenex_Menu}", Forum.PellenexMenu);
            HttpContext.Current.Response.Write(content.ToString());
            content.Remove(0, content.Length);
            // Chooses the signed-in panel (Index2) or the guest panel (Index3); the statistics
            // below are replaced in whichever one was appended.
            if (Session.Name != string.Empty)
            {
                content.Append(Template.Index2);
                content.Replace("{$User_Name}", Session.Name);
                content.Replace("{$User_Pic}", Session.Pic);
                content.Replace("{$User_Level}", Session.Level);
                content.Replace("{$User_RegTime}", Session.RegTime);
                content.Replace("{$User_Topic}", Session.Topic);
                content.Replace("{$User_Point}", Session.Point);
                content.Replace("{$User_Coin}", Session.Coin);
                content.Replace("{$User_Msg}", UserMsg);
            }
            else 
            {
                content.Append(Template.Index3); 
            }
            content.Replace("{$New_User}", Forum.NewUser);
            content.Replace("{$Total_User}", Forum.TotalUser);
            content.Replace("{$Today_Topic}", Convert.ToString(Forum.TodayTopic));
            content.Replace("{$Today_Reply}", Convert.ToString(Forum.TodayReply));
            content.Replace("{$Total_Topic}", Convert.ToString(Forum.TotalTopic));
            content.Replace("{$Total_Reply}", Convert.ToString(Forum.TotalReply));
            // Only the three replacements below reach Index4's text, because the earlier ones ran
            // before it was appended.
            content.Append(Template.Index4);
            content.Replace("{$Style_Path}", Forum.StylePath);
            content.Replace("{$Bbs_Name}", Forum.BbsName);
            content.Replace("{$Bbs_Rule}", Forum.BbsRule);
            HttpContext.Current.Response.Write(content.ToString());
            content.Remove(0, content.Length);
            // RootID holds the root of the last board read, with 0 meaning no category header has
            // been written yet; IcoNum counts boards in the current category for grid layout.
            int RootID = 0, IcoNum = 0;
            string ShowIco = string.Empty;
            //取得首页显示的版块
            if (Forum.IndexBoard != string.Empty)
            {
                // IDs are pipe-separated, e.g. "1|3|4", and handled in that order; a header is
                // written whenever RootID changes, so boards sharing a root only group under one
                // header when they are adjacent in this list.
                string[] IndexBoard = Forum.IndexBoard.Split('|');
                BoardInfo BigBoard = null;
                foreach (string ID in IndexBoard)
                { 
                    //读取版块的信息
                    BoardInfo BoardRow = Public.ReadBoardInfo(ID);
                    //大版块
                    if (BoardRow.RootID != RootID)
                    {
                        IcoNum = 0;
                        BigBoard = BoardRow;
                        // The first category writes only its header; every later one first writes
                        // Index8 to close the previous category.
                        if (RootID == 0)
                        {
                            content.Append(Template.Index5);
                            content.Replace("{$BigBoardID}", BoardRow.ID.ToString());
                            content.Replace("{$BigBoard_Name}", BoardRow.Title);
                            content.Replace("{$Style_Path}", Forum.StylePath);
                            HttpContext.Current.Response.Write(content.ToString());
                            content.Remove(0, content.Length);                        
                        }
                        else 
                        {
                            HttpContext.Current.Response.Write(Template.Index8);
                            content.Append(Template.Index5);
                            content.Replace("{$BigBoardID}", BoardRow.ID.ToString());
                            content.Replace("{$BigBoard_Name}", BoardRow.Title);
                            content.Replace("{$Style_Path}", Forum.StylePath);
                            HttpContext.Current.Response.Write(content.ToString());
                            content.Remove(0, content.Length);
                        }
                    }
                    // Updated for every row, including depth-0 rows, so the next comparison uses
                    // the most recent root.
                    RootID = BoardRow.RootID;
                    //小版块
                    if (BoardRow.Depth != 0)
                    {
                        string BoardFace = string.Empty;
                        // A null result for this board and the user's group skips the board
                        // entirely, so it is not listed.
                        BoardPowerInfo UserPower = Public.ReadBoardPower(BoardRow.ID.ToString(), Session.GroupID.ToString());
                        if (UserPower != null)
                        { 
                            //图标
                            if(!BoardRow.IsLock)
                            {
                                // Locked boards get the lock icon; otherwise the icon is "new"
                                // when the last activity falls on today's date and "normal"
                                // otherwise.
                                if (BoardRow.ActiveTime.Date == DateTime.Now.Date)
                                {
                                    ShowIco = Forum.StylePath + "/board_new.gif";
                                }
                                else
                                { 
                                    ShowIco = Forum.StylePath + "/board_normal.gif";
                                }
                            }
                            else
                            { 
                                ShowIco = Forum.StylePath + "/board_lock.gif";
                            }
                            // A 14-character title, for example, becomes its first 10 characters
                            // plus "..."; this changes the BoardRow object returned by
                            // ReadBoardInfo.
                            if (BoardRow.ActiveTopicTitle.Length > 10)
                            { 
                               BoardRow.ActiveTopicTitle = BoardRow.ActiveTopicTitle.Substring(0, 10) + "...";
                            }

                            if (BoardRow.Face != string.Empty)
                            {
                                BoardFace = "<img src=" + BoardRow.Face + ">";
                            }
                            // ChildOrderType 0 writes each board with the Index6 layout; any other
                            // value places boards as Index7 cells in a table grid.
                            if (BigBoard.ChildOrderType == 0)
                            {
                                content.Append(Template.Index6);
                            }
                            else 
                            {
                                // With ChildLineNum 3, board 1 opens "<tr>", and boards 3 and 6
                                // each close their row and open the next one.
                                IcoNum++;
                                if (IcoNum == 1)
                                {
                                    content.Append("<tr>");
                                }
                                content.Append(Template.Index7);
                                if ((IcoNum % BigBoard.ChildLineNum) == 0)
                                {
                                    content.Append("</tr><tr>");
                                }
                            }                                                 
                            // These replacements act on the whole buffer, which holds only this
                            // board's markup because it was cleared after the previous write.
                            content.Replace("{$Board_ID}", BoardRow.ID.ToString());
                            content.Replace("{$Board_Pic}", ShowIco);
                            content.Replace("{$Board_Title}", "<font color=" + BoardRow.TitleColor + ">" + Function.Filter.ReCode(BoardRow.Title) + "</font>");
                            content.Replace("{$Board_Face}", BoardFace);
                            content.Replace("{$Board_Content}", Function.Filter.ReCode(BoardRow.Content));
                            // An empty or whitespace-only master list is shown as a red
                            // placeholder; otherwise the pipe-separated names are joined with
                            // non-breaking spaces.
                            if (BoardRow.Master.Trim() == string.Empty)
                            {
                                BoardRow.Master = "<font color=red>暂无版主</font>";
                            }
                            content.Replace("{$Board_Master}", BoardRow.Master.Replace("|", "&nbsp;"));
                            content.Replace("{$Board_ActiveTopic}", Function.Filter.ReCode(BoardRow.ActiveTopicTitle));
                            content.Replace("{$Board_ActiveTopicID}", BoardRow.ActiveTopicID.ToString());
                            content.Replace("{$Board_ActiveBoardID}", BoardRow.ActiveBoardID.ToString());
                            content.Replace("{$Board_ActiveUser}", Function.Filter.ReCode(BoardRow.ActiveUser));
                            content.Replace("{$Board_ActiveTime}", BoardRow.ActiveTime.ToString());
                            content.Replace("{$Board_TodayTopic}", BoardRow.TodayTopic.ToString());
                            content.Replace("{$Board_TodayReply}", BoardRow.TodayReply.ToString());
                            // Today's posts are topics plus replies, e.g. 3 + 5 = 8.
                            content.Replace("{$Board_TodayPost}", (BoardRow.TodayReply + BoardRow.TodayTopic).ToString());
                            content.Replace("{$Board_TotalTopic}", BoardRow.TotalTopic.ToString());
                            content.Replace("{$Board_TotalReply}", BoardRow.TotalReply.ToString());
                            content.Replace("{$Style_Path}", Forum.StylePath);
                            HttpContext.Current.Response.Write(content.ToString()); 
                            content.Remove(0, content.Length);                                                                   
                        }
                    }
                }               
            }
            // Closes the last open category; this is skipped when no board was read or the last
            // RootID was 0.
            if (RootID != 0)
            {
                HttpContext.Current.Response.Write(Template.Index8);
            }
            content.Append(Template.Index9);
            content.Replace("{$Style_Path}", Forum.StylePath);
            content.Replace("{$Pellenex_Foot}", Forum.CopyRight + Template.Foot);
            content.Replace("{$Bbs_TotalOnline}", Convert.ToString(Forum.OnlineUser));
            content.Replace("{$Bbs_OnlineReg}", Convert.ToString(Forum.OnlineReg));
            content.Replace("{$Bbs_OnlineGuest}", Convert.ToString(Forum.OnlineGuest));
            content.Replace("{$Bbs_HightestNum}", Convert.ToString(Forum.HightestNum));
            content.Replace("{$Bbs_HightestTime}", Convert.ToString(Forum.HightestTime));
            content.Replace("{$Bbs_Link}", Forum.BbsLink);
            // The online user list appears only when the user has the ViewOnlineList power and
            // Forum.IsUserList is on; otherwise the placeholder is blanked.
            if (!Public.CheckPower(Session.Power, Power.ViewOnlineList) || !Forum.IsUserList)
            {
                content.Replace("{$Bbs_UserList}", string.Empty);
            }
            else
            {
                content.Replace("{$Bbs_UserList}", Forum.UserList);
            }
            content.Replace("{$Admin_Pic}", "<img src=" + Forum.AdminPic + ">");
            content.Replace("{$SuperMaster_Pic}", "<img src=" + Forum.SuperMasterPic + ">");
            content.Replace("{$Master_Pic}", "<img src=" + Forum.MasterPic + ">");
            content.Replace("{$Honour_Pic}", "<img src=" + Forum.HonourPic + ">");
            content.Replace("{$Reg_Pic}", "<img src=" + Forum.RegPic + ">");
            content.Replace("{$Other_Pic}", "<img src=" + Forum.OtherPic + ">");
            content.Replace("{$Guest_Pic}", "<img src=" + Forum.GuestPic + ">");
            //获取访客信息和程序执行时间
            System.Web.HttpBrowserCapabilities browsInfo = HttpContext.Current.Request.Browser;
            content.Replace("{$User_IP}", HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"]);
            content.Replace("{$User_OS}", browsInfo.Platform.ToString());
            content.Replace("{$User_IE}", browsInfo.Browser + " V" + browsInfo.Version.ToString());
            //程序执行结束时间
            long endTime = System.DateTime.Now.Ticks;
            // Multiplying ticks by 0.0000001 gives seconds, e.g. 2,500,000 ticks become 0.25.
            content.Replace("{$RunTime}", ((endTime - StartTime) * 0.0000001).ToString());
            // The count is read for the footer and then cleared from the session.
            content.Replace("{$QueryNum}", HttpContext.Current.Session["QueryNum"].ToString());
            HttpContext.Current.Session["QueryNum"] = null;
            HttpContext.Current.Response.Write(content.ToString());
        }

        /// <summary>
        /// 论坛在线缓存信息
        /// </summary>
        /// <param name="db"></param>
        private static void BbsOnline(DataBase db)
        {
            // Records the current visitor's location as the home page first, then reads the online
            // counts.
            Public.OnlineUpdate("论坛首页", "Index.aspx", "0", "0",db);
            int OnGuestNum = 0, OnRegNum = 0, OnUserNum = 0;
            string UserList = string.Empty;
            // IndexDAL fills the three counts and the user list through the ref parameters; they
            // start at zero and empty.
            IndexDAL.BbsOnline(Forum.IsUserList, ref OnGuestNum, ref OnRegNum, ref OnUserNum, ref UserList, Forum.RefreshTime,db);
            // A new peak is stored in the static Forum fields with the current time, and also
            // saved through UpdateHightest.
            if (OnUserNum > Forum.HightestNum)
            {
                Forum.HightestNum = OnUserNum;
                Forum.HightestTime = System.DateTime.Now;
                IndexDAL.UpdateHightest(OnUserNum, db);
            }
            // Cached in static Forum fields, which Display reads for the footer after this method
            // returns.
            Forum.OnlineUser = OnUserNum;
            Forum.OnlineGuest = OnGuestNum;
            Forum.OnlineReg = OnRegNum;
            Forum.OnlineUserCache = UserList;
        }
    }
}
