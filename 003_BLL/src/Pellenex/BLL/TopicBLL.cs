/*
 * Renders a forum topic page by writing HTML straight to the current HTTP response, one section at
 * a time. Display first checks the caller's group power on the board and whether the topic may be
 * seen. It then fills the Topic1 header template (breadcrumb, child-board menus, vote form), the
 * Topic2 opening-post block on page 1 only, one Topic3 block per reply on the requested page, the
 * reply box, and the Topic6 footer with pager, run time and query count. A single StringBuilder is
 * reused and emptied after each Response.Write. UserIsOnline picks the online or offline icon for
 * each post block.
 */
using System;
using System.Collections;
using System.Text;
using System.Web;
using Pellenex.Enum;
using Pellenex.Function;
using Pellenex.Model;
using Pellenex.DAL;

namespace Pellenex.BLL
{
    /// <summary>
    /// Has no fields; Display reads shared state from Session, Forum and Template and opens its own
    /// DataBase per call.
    /// </summary>
    public sealed class TopicBLL
    {
        /// <summary>
        /// 显示贴子
        /// </summary>
        /// <param name="BoardID">BoardID</param>
        /// <param name="TopicID">TopicID</param>
        /// <param name="CurrentPage">当前页码</param>
        /// <param name="SizePerPage">每页大小</param>
        public static void Display(int BoardID,int TopicID,int CurrentPage,int SizePerPage)
        {
            // The string form is needed because the board-power and board-info readers take string
            // keys.
            string StrBoardID=BoardID.ToString();
            //得到用户可访问的版面
            BoardPowerInfo Board_Power=Public.ReadBoardPower(StrBoardID,Session.GroupID.ToString());
            // A null result means the user's group has no power entry for this board; the denial
            // is reported through Err.Deal.
            if(Board_Power==null)
            {
                //你无权访问此版面
                Err.Deal("你无权访问该版面");
            }
            // Power is the group's permission string on this board, and every later permission
            // check (hidden, coin, reply-only, right-restricted and locked topics) tests it with
            // Public.CheckPower.
            string Power=Board_Power.Power;
            if(!Public.CheckPower(Power,Pellenex.Enum.Power.ViewTopicContent))
            {
                Err.Deal("你没有查看该贴子内容的权限");
            }
            // One handle serves every DAL read below and is disposed just before the footer is
            // built.
            DataBase DB=new DataBase();
            Public.CheckIP();
            //时间处理
            long firstTime = DateTime.Now.Ticks;
            // Zeroing QueryNum before any database work lets the footer show the count gathered
            // during this request; it is read and then set to null at the end.
            HttpContext.Current.Session["QueryNum"] = 0;
            Public.CheckCookies(DB);
            //版面信息
            BoardInfo Board_Info=Public.ReadBoardInfo(BoardID.ToString());
            if(Board_Info==null)
            {
                Err.Deal("数据不存在");
            }
            //根据版面中的设置每页最多显示多少个贴子
            int ReplyPerPage=Board_Info.ReplyPerPage;
            TopicInfo Topic_Info=TopicDAL.ReadTopicInfo(BoardID,TopicID,DB);
            // A topic with ID 0 is treated as missing. On boards with NeedConfirm=1, an
            // unconfirmed topic is shown only to its author, matched by comparing the id string
            // with Session.ID. For example, IsConfirm=0, AddUserID=7 and Session.ID "9" gives
            // "数据不存在".
            if(Topic_Info.ID==0 || (Board_Info.NeedConfirm==1 && Topic_Info.IsConfirm==0 && Topic_Info.AddUserID.ToString()!=Session.ID))
            {
                // The handle is disposed here, before the error is raised.
                DB.Dispose();
                Err.Deal("数据不存在");
            }
            string boardTitle=Board_Info.Title + "--" + Topic_Info.Title;
            // Records the user's current location as the board and topic title with the Topic.aspx
            // URL for these ids.
            Public.OnlineUpdate(boardTitle,"Topic.aspx?BoardID=" + BoardID + "&TopicID=" + TopicID,BoardID.ToString(),TopicID.ToString(),DB);

            //得到用户登录后的信件条数
            string Recv=Public.ReadMsg(DB);

            // Board_Path holds the breadcrumb links, and Board_ChildBoard holds JavaScript
            // variables named menuN with the dropdown HTML for boards that have children.
            string Board_Path=string.Empty;
            string Board_ChildBoard=string.Empty;
            BoardInfo Board_Temp=null;
            // FatherPath with this board's id and a trailing "|" is turned by StrDeal.MakeID into
            // a comma-separated id list, which is walked in list order to build the breadcrumb.
            string[] FatherPathIDList=StrDeal.MakeID(Board_Info.FatherPath + BoardID + "|").Split(',');
            for(int PathIndex=0;PathIndex<FatherPathIDList.Length;PathIndex++)
            {
                string StrID=FatherPathIDList[PathIndex];
                Board_Temp=Public.ReadBoardInfo(StrID);
                // A board with children gets a hover menu: each id from ChildPath split on '|' is
                // read and rendered as a menu item, and its breadcrumb link calls showmenu with
                // the matching variable.
                if(Board_Temp.ChildNum>0)
                {
                    string ChildBoardStr=string.Empty;
                    string[] ChildBoardList=Board_Temp.ChildPath.Split('|');
                    foreach(string _boardID in ChildBoardList)
                    {
                        BoardInfo _board=Public.ReadBoardInfo(_boardID);
                        ChildBoardStr+="<div class=menuitems><a href=Board.aspx?BoardID=" + _board.ID + ">" + _board.Title + "</a></div>";
                    }
                    // The variable name carries the board id, so each link points to its own menu;
                    // board 5 gives var menu5="...".
                    Board_ChildBoard+="var menu" + Board_Temp.ID + "=\"" + ChildBoardStr + "\";";
                    Board_Path+="<a href=Board.aspx?BoardID=" + Board_Temp.ID + " onmouseover=\"showmenu(event,menu" + Board_Temp.ID + ")\">" + Board_Temp.Title + "</a> - ";
                }
                else
                {
                    // Every breadcrumb entry, including the last one, ends with " - ".
                    Board_Path+="<a href=Board.aspx?BoardID=" + Board_Temp.ID + ">" + Board_Temp.Title + "</a> - ";
                }
            }
            // Each section is appended to this buffer, its placeholders replaced, the result
            // written to the response, and the buffer emptied before the next section.
            StringBuilder All_HTML=new StringBuilder();
            All_HTML.Append(Template.Topic1);
            All_HTML.Replace("{$Pellenex_Top}",Public.ReplaceTop(Template.Top));
            All_HTML.Replace("{$Bbs_Name}",Forum.BbsName);
            All_HTML.Replace("{$Style_Path}",Forum.StylePath);
            All_HTML.Replace("{$Pellenex_Menu}",Forum.PellenexMenu);
            All_HTML.Replace("{$Board_Menu}",Board_ChildBoard);
            All_HTML.Replace("{$Board_Path}",Board_Path);
            All_HTML.Replace("{$Board_Title}",Filter.ReCode(Board_Info.Title));
            // An empty master list shows a "no moderator" label, and the "|" separators between
            // masters become two non-breaking spaces.
            if(Board_Info.Master.Trim()==string.Empty)
            {
                Board_Info.Master="暂无版主";
            }
            All_HTML.Replace("{$Board_Master}",Board_Info.Master.Replace("|","&nbsp;&nbsp;"));
            // An empty Session.Name means no login, so the inbox link with the message count Recv
            // is left out.
            if(Session.Name!=string.Empty)
            {
                All_HTML.Replace("{$User_Msg}","<a href=User_Msg.aspx>我的收件箱(<font color=#FF0000>" + Recv + "</font>)</a>");
            }
            else
            {
                All_HTML.Replace("{$User_Msg}",string.Empty);
            }
            All_HTML.Replace("{$BoardID}",BoardID.ToString());
            All_HTML.Replace("{$TopicID}",TopicID.ToString());
            All_HTML.Replace("{$CurrentPage}",CurrentPage.ToString());
            All_HTML.Replace("{$Topic_Title}",Topic_Info.Title);
            All_HTML.Replace("{$Topic_Click}",Topic_Info.Click.ToString());
            //投票处理
            if(Topic_Info.VoteNum!=0)
            {
                // The vote block of a hidden topic is blanked for users without ViewHideTopic.
                if(Topic_Info.IsHide && !Public.CheckPower(Power,Pellenex.Enum.Power.ViewHideTopic))
                {
                    All_HTML.Replace("{$Topic_Vote}",string.Empty);
                }
                else
                {
                    VoteInfo Vote_Info=TopicDAL.ReadVoteInfo(Topic_Info.VoteNum,DB);
                    string Vote_HTML="<script language=javascript>function openScript(url, width, height){var Win = window.open(url,'openScript','width=' + width + ',height=' + height + ',resizable=1,scrollbars=yes,menubar=no,status=no' );}</script>";
                    Vote_HTML+="<form method=post action=Topic_Vote.aspx?BoardID=" + BoardID.ToString() + "&TopicID=" + TopicID.ToString() + "&ID=" + Topic_Info.VoteNum.ToString() + "&Page=" + CurrentPage.ToString() + "><table width=100% align=center class=Normal_Table>";
                    // Content and Vote are parallel '|'-separated lists: the option text and its
                    // vote count share an index.
                    string[] VoteContentList=Vote_Info.Content.Split('|');
                    string[] VoteList=Vote_Info.Vote.Split('|');
                    string Mode=string.Empty;
                    // Type 0 allows a single choice with radio buttons; any other value allows
                    // several with checkboxes.
                    if(Vote_Info.Type==0)
                    {
                        Mode="radio";
                    }
                    else
                    {
                        Mode="checkbox";
                    }
                    double VoteMeta;
                    // The loop stops one short of the split length, so the last segment is never
                    // rendered; Content "A|B|" splits into 3 entries and only A and B appear.
                    for(int n=0;n<VoteContentList.Length-1;n++)
                    {
                        // Click is the divisor, so a zero Click gives every option a share of 0
                        // instead of dividing by zero.
                        if(Vote_Info.Click==0)
                        {
                            VoteMeta=0;
                        }
                        else
                        {
                            VoteMeta=Convert.ToDouble(VoteList[n])/(double)Vote_Info.Click;
                        }
                        // The percentage is cut to five characters, not rounded: 1 vote of 3 gives
                        // 33.3333..., shown as "33.33".
                        string Str=(VoteMeta*100).ToString();
                        if(Str.Length>5)
                        {
                            Str=Str.Substring(0,5);
                        }
                        // The bar is 1 + share*500 pixels wide, so 0% gives 1 px and 100% gives
                        // 501 px; each input posts its index n as VoteNum.
                        Vote_HTML+="<tr><td width=30% Class=Vote_Left><input type=" + Mode + " value=" + n + " name=VoteNum> " + VoteContentList[n] + "</td><td width=70% Class=Vote_Right valign=bottom>&nbsp;<img border=0 src=" + Forum.StylePath + "/vote_bar.gif width=" + (1+VoteMeta*500) + " height=10> " + VoteList[n] + " (" + Str + "%)</td></tr>";
                    }
                    Vote_HTML+="<tr class=Table_Mid><td width=100% colspan=2 align=center><input type=submit value=我来投票 name=submit>&nbsp;<input type=button value=查看投票结果 name=submit onclick=openScript('Topic_VoteView.aspx?ID=" + Topic_Info.VoteNum + "',300,500)></td></tr></table></form>";
                    All_HTML.Replace("{$Topic_Vote}",Vote_HTML);
                }
            }
            else
            {
                All_HTML.Replace("{$Topic_Vote}",string.Empty);
            }
            // The header is written before the right-restricted check below, so it is already in
            // the response when that check fails.
            HttpContext.Current.Response.Write(All_HTML.ToString());
            All_HTML.Remove(0,All_HTML.Length);

            // AD[0] goes with the opening post, and AD[n+1] goes with the n-th reply on the page.
            ArrayList AD=Forum.AD;
            // A Right-mode topic can be seen only by groups whose id appears as "|id|" in State,
            // or by users with ViewRightTopic.
            if(Topic_Info.Mode==TopicMode.Right && Topic_Info.State.IndexOf("|" + Session.GroupID + "|")<0 && !Public.CheckPower(Power,Pellenex.Enum.Power.ViewRightTopic))
            {
                //你没有查看该贴子内容的权限
                Err.Deal("你没有查看该贴子内容的权限");
            }
            //如果是第一页就输出发贴者的信息
            if(CurrentPage==1)
            {
                UserInfo User_Info=TopicDAL.ReadUserInfo(Topic_Info.AddUserID,DB);
                // The hidden notice takes priority. Otherwise the content is rendered with UBB and
                // an edit note is appended, and a coin or reply-only placeholder may then replace
                // it entirely, edit note included.
                if(Topic_Info.IsHide && !Public.CheckPower(Power,Pellenex.Enum.Power.ViewHideTopic))
                {
                    Topic_Info.Content="<center><font color=#ff0000><br><br><br><- 贴子被屏蔽 -></font></center>";
                }
                else
                {
                    Topic_Info.Content=UBBCode.UBB(Filter.ReCode(Topic_Info.Content));
                    if(Topic_Info.EditUser!=null && Topic_Info.EditUser.Trim()!=string.Empty)
                    {
                        Topic_Info.Content+="<br><br><br><center>[- <font color=red>" + Topic_Info.EditUser + "</font>编辑过文章,编辑时间为<font color=red>" + Topic_Info.EditTime + "</font> -]</center>";
                    }
                    // A coin topic is readable by users whose id appears as "|id|" in BuyUser or
                    // who have ViewCoinTopic; everyone else gets a button linking to
                    // Topic_Buy.aspx.
                    if(Topic_Info.Mode==TopicMode.Coin && Topic_Info.BuyUser.IndexOf("|" + Session.ID + "|")<0 && !Public.CheckPower(Power,Pellenex.Enum.Power.ViewCoinTopic))
                    {
                        Topic_Info.Content="<DIV class=HtmlCode align=center><font color=blue>此贴为金币贴,购买此需要花费论坛金币个数：</font> <strong><font color=red>" + Topic_Info.Coin + "</font></strong><br><br><input type=button onclick=window.location.href='Topic_Buy.aspx?BoardID=" + BoardID + "&TopicID=" + Topic_Info.ID + "' value=我要购买></DIV>";
                    }
                    //只有回复了之后才能看到
                    if(Topic_Info.Mode==TopicMode.Reply && Topic_Info.ReplyUser.IndexOf("|" + Session.ID + "|")<0 && !Public.CheckPower(Power,Pellenex.Enum.Power.ViewReplyTopic))
                    {
                        // The same "|id|" membership test, applied to ReplyUser, gates reply-only
                        // topics.
                        Topic_Info.Content="<DIV class=HtmlCode align=center><font color=blue>此贴为回复可见贴,需要回复才可以看查看</font></DIV>";
                    }
                }
                All_HTML.Append(Template.Topic2);
                All_HTML.Replace("{$Style_Path}",Forum.StylePath);
                All_HTML.Replace("{$BoardID}",BoardID.ToString());
                All_HTML.Replace("{$TopicID}",TopicID.ToString());
                All_HTML.Replace("{$Topic_Title}",Topic_Info.Title);
                All_HTML.Replace("{$User_Pic}","<img src=" + User_Info.Pic + " width=" + User_Info.PicWidth + " height=" + User_Info.PicHeight + ">");
                All_HTML.Replace("{$User_Ts}",User_Info.Ts);
                All_HTML.Replace("{$User_Level}","<font color=" + Public.GetGroupColor(User_Info.GroupID) + ">" + User_Info.Level + "</font>");
                All_HTML.Replace("{$User_Coin}",User_Info.Coin.ToString());
                All_HTML.Replace("{$User_Topic}",User_Info.Topic.ToString());
                All_HTML.Replace("{$User_Reply}",User_Info.Reply.ToString());
                All_HTML.Replace("{$User_Point}",User_Info.Point.ToString());
                All_HTML.Replace("{$User_Web}",User_Info.Web);
                All_HTML.Replace("{$User_Mail}",User_Info.Mail);
                All_HTML.Replace("{$User_QQ}",User_Info.QQ);
                All_HTML.Replace("{$User_RegTime}",User_Info.RegTime.ToShortDateString());
                All_HTML.Replace("{$User_Sign}",UBBCode.UBB(User_Info.Sign));
                All_HTML.Replace("{$Topic_AddUser}",Topic_Info.AddUser);
                All_HTML.Replace("{$Topic_ColorAddUser}","<span style=\"FILTER: glow(color='#FFFFFF',strength='2'); FLOAT: left; WIDTH: 120px\"><font color=" + Public.GetGroupColor(User_Info.GroupID) + ">&nbsp;" + Topic_Info.AddUser + "</font></span>");
                All_HTML.Replace("{$Topic_Content}",Topic_Info.Content);
                All_HTML.Replace("{$Topic_AddTime}",Topic_Info.AddTime.ToString());
                // The poster's online icon comes from UserIsOnline, using the poster's id and sex.
                All_HTML.Replace("{$User_IsOnline}",UserIsOnline(User_Info.ID.ToString(),User_Info.Sex));
                All_HTML.Replace("{$Pellenex_AD}",AD[0].ToString());
                HttpContext.Current.Response.Write(All_HTML.ToString());
                All_HTML.Remove(0,All_HTML.Length);
            }
            //--------------------------------------
            //读取回复信息
            //--------------------------------------
            ArrayList _ReplyInfo=new ArrayList();
            // ReadReply fills _ReplyInfo with this page's replies and returns the posters'
            // UserInfo list. The loop reads both lists at the same index n, so they must line up
            // by position.
            ArrayList User_List=TopicDAL.ReadReply(TopicID,CurrentPage,ReplyPerPage,ref _ReplyInfo,Topic_Info.Table,DB);
            for(int n=0;n<_ReplyInfo.Count;n++)
            {
                UserInfo User_Info=(UserInfo)User_List[n];
                ReplyInfo Reply_Info=(ReplyInfo)_ReplyInfo[n];
                All_HTML.Append(Template.Topic3);
                All_HTML.Replace("{$Style_Path}",Forum.StylePath);
                All_HTML.Replace("{$User_Pic}","<img src=" + User_Info.Pic + " width=" + User_Info.PicWidth + " height=" + User_Info.PicHeight + ">");
                All_HTML.Replace("{$BoardID}",BoardID.ToString());
                All_HTML.Replace("{$TopicID}",TopicID.ToString());
                All_HTML.Replace("{$ReplyID}",Reply_Info.ID.ToString());
                All_HTML.Replace("{$Reply_User}",Reply_Info.User);
                All_HTML.Replace("{$Reply_ColorUser}","<span style=\"FILTER: glow(color='#FFFFFF',strength='2'); FLOAT: left; WIDTH: 120px\"><font color=" + Public.GetGroupColor(User_Info.GroupID) + ">&nbsp;" + Reply_Info.User + "</font></span>");
                All_HTML.Replace("{$User_IsOnline}",UserIsOnline(Reply_Info.UserID.ToString(),User_Info.Sex));
                All_HTML.Replace("{$Reply_AddTime}",Reply_Info.AddTime.ToString());
                All_HTML.Replace("{$Reply_Floor}",Reply_Info.Floor.ToString());
                All_HTML.Replace("{$User_Ts}",User_Info.Ts);
                All_HTML.Replace("{$User_Level}","<font color=" + Public.GetGroupColor(User_Info.GroupID) + ">" + User_Info.Level + "</font>");
                All_HTML.Replace("{$User_Coin}",User_Info.Coin.ToString());
                All_HTML.Replace("{$User_Point}",User_Info.Point.ToString());
                All_HTML.Replace("{$User_Topic}",User_Info.Topic.ToString());
                All_HTML.Replace("{$User_Reply}",User_Info.Reply.ToString());
                All_HTML.Replace("{$User_Mail}",User_Info.Mail);
                All_HTML.Replace("{$User_QQ}",User_Info.QQ);
                All_HTML.Replace("{$User_Web}",User_Info.Web);
                All_HTML.Replace("{$User_RegTime}",User_Info.RegTime.ToShortDateString());
                All_HTML.Replace("{$User_Sign}",UBBCode.UBB(User_Info.Sign));
                //检查回复数据是否被屏蔽
                if(Reply_Info.IsHide && !Public.CheckPower(Power,Pellenex.Enum.Power.ViewHideTopic))
                {
                    Reply_Info.Content="<center><font color=#ff0000><br><br><br><- 贴子被屏蔽 -></font></center>";
                }
                //如果回复中的编辑者不为空
                else if(Reply_Info.EditUser!=null && Reply_Info.EditUser.Trim()!=string.Empty)
                {
                    // Here the edit note is appended before Filter.ReCode and UBB run on the next
                    // replace, while for the opening post it is appended after the conversion.
                    Reply_Info.Content=Reply_Info.Content + "<br><br><br><center>[- <font color=red>" + Reply_Info.EditUser + "</font>编辑过文章,编辑时间为<font color=red>" + Reply_Info.EditTime + "</font> -]<br></center>";
                }
                All_HTML.Replace("{$Reply_Content}",UBBCode.UBB(Filter.ReCode(Reply_Info.Content)));
                // AD[n+1] requires AD to hold at least one more entry than there are replies on
                // this page.
                All_HTML.Replace("{$Pellenex_AD}",AD[n+1].ToString());
                HttpContext.Current.Response.Write(All_HTML.ToString());
                All_HTML.Remove(0,All_HTML.Length);
            }
            //显示回复框
            All_HTML.Append(Template.Topic4);
            //如果贴子的状态为锁定则不允许回复
            if(Session.Name!=string.Empty)
            {
                // Logged-in users get the reply form unless the topic is locked and they lack
                // ReplyLockTopic; guests get only an empty Editor_Composition span.
                if(Topic_Info.IsLock && !Public.CheckPower(Power,Pellenex.Enum.Power.ReplyLockTopic))
                {
                    All_HTML.Append("<center><font color=#ff0000><- 主题为锁定状态，不允许回复 -></font></center>");
                }
                else
                {
                    All_HTML.Append(Template.Topic5);
                    All_HTML.Replace("{$BoardID}",BoardID.ToString());
                    All_HTML.Replace("{$TopicID}",TopicID.ToString());
                    All_HTML.Replace("{$Topic_Title}",Topic_Info.Title);
                    All_HTML.Replace("{$Bbs_Emot}",Forum.Emot);
                    All_HTML.Replace("{$CurrentPage}",CurrentPage.ToString());
                }
            }
            else
            {
                All_HTML.Append("<span id=Editor_Composition></span>");
            }
            //释放DB
            DB.Dispose();
            All_HTML.Append(Template.Topic6);
            All_HTML.Replace("{$Style_Path}",Forum.StylePath);
            All_HTML.Replace("{$Pellenex_Foot}",Forum.CopyRight + Template.Foot);
            // The pager is built from the topic's Reply count, the board's ReplyPerPage and the
            // SizePerPage argument.
            All_HTML.Replace("{$Topic_Page}",PageLead.GetTopicPage(BoardID,TopicID,Topic_Info.Reply,ReplyPerPage,CurrentPage,SizePerPage,Forum.StylePath));
            All_HTML.Replace("{$Board_Select}",Forum.BoardSelect);
            All_HTML.Replace("{$BoardID}",BoardID.ToString());
            All_HTML.Replace("{$TopicID}",TopicID.ToString());
            long lastTime = DateTime.Now.Ticks;
            // Ticks are 100 ns units, so the difference times 1E-07 gives seconds; 15,000,000
            // ticks shows 1.5.
            All_HTML.Replace("{$RunTime}",((lastTime-firstTime)*1E-07).ToString());
            All_HTML.Replace("{$QueryNum}",HttpContext.Current.Session["QueryNum"].ToString());
            // QueryNum is cleared once the footer has read it, so the count does not carry into
            // the next request.
            HttpContext.Current.Session["QueryNum"] = null;
            HttpContext.Current.Response.Write(All_HTML.ToString());
        }
        /// <summary>
        /// Returns an icon path: the online icon when "|UserID|" occurs in Forum.OnlineUserCache,
        /// otherwise the offline one. The male icon is used only when UserSex is "男", and any other
        /// value, including empty, gives the female icon.
        /// </summary>
        private static string UserIsOnline(string UserID,string UserSex)
        {
            string Str=String.Empty;
            string OnlineUserCache=Forum.OnlineUserCache;
            if(OnlineUserCache.IndexOf("|"+UserID+"|")>-1)
            {
                if(UserSex=="男")
                {
                    Str=Forum.StylePath + "/boy.gif";
                }
                else
                {
                    Str=Forum.StylePath + "/girl.gif";
                }
            }
            else
            {
                if(UserSex=="男")
                {
                    Str=Forum.StylePath + "/boyoff.gif";
                }
                else
                {
                    Str=Forum.StylePath + "/girloff.gif";
                }
            }
            return Str;
        }
    }
}
