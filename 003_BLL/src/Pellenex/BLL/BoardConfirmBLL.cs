/*
 * Renders a board's topic-review page and carries out the review actions on it. Display streams
 * the page to the response in three template pieces: a header filled with board data, one filled
 * row per topic from BoardConfirmDAL.ReadTopicList, and a footer holding the pager HTML that the
 * DAL returns through its out parameter. CheckRight walks up from the board through its ancestors,
 * looking for the session user's name in each master list, and lets administrator and
 * super-moderator levels through as well. Confirm and Del pass a list of topic IDs to the DAL, and
 * Del writes a log entry first. Both end with Script.Alert back to the request's raw URL.
 */
namespace Pellenex.BLL
{
    using Pellenex.DAL;
    using Pellenex.Function;
    using Pellenex.Model;
    using System;
    using System.Collections;
    using System.Text;
    using System.Web;

    /// <summary>
    /// 审核贴子页面包装类
    /// </summary>
    public sealed class BoardConfirmBLL
    {
        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="CurrentPage">页数</param>
        /// <param name="PageSize">每塔页数</param>
        /// <param name="SizePerPage">每页记录数</param>
        /// <param name="BoardID">论坛ID</param>
        public static void Display(int CurrentPage, int PageSize, int SizePerPage, int BoardID)
        {
            // The board is looked up by the string form of its ID. A missing board goes to
            // Err.Deal before any page output is written.
            BoardInfo mBoardInfo = Public.ReadBoardInfo(BoardID.ToString());
            if (mBoardInfo == null)
                Err.Deal("参数错误");

            StringBuilder sBuilder = new StringBuilder();
            string Pic;

            // Each template piece is appended to the one builder, has its placeholders replaced,
            // and is written out. The builder is then cleared so the next piece starts empty.
            // StringBuilder.Replace changes every occurrence of a placeholder, not just the first.
            sBuilder.Append(Template.BoardConfirm1);
            sBuilder.Replace("{$Bbs_Name}", Forum.BbsName);
            sBuilder.Replace("{$Pellenex_Top}", Public.ReplaceTop(Template.Top));
            sBuilder.Replace("{$Style_Path}", Forum.StylePath);
            sBuilder.Replace("{$BoardID}", BoardID.ToString());
            sBuilder.Replace("{$Board_Title}", Filter.ReCode(mBoardInfo.Title));
            sBuilder.Replace("{$Page}", CurrentPage.ToString());
            HttpContext.Current.Response.Write(sBuilder.ToString());
            sBuilder.Remove(0, sBuilder.Length);

            // One connection serves the topic read. PageInfo receives the pager markup that the
            // footer uses later.
            using (DataBase DataBase = new DataBase())
            {
                // 反响的页面数
                string PageInfo = string.Empty;
                // 读取列表
                ArrayList mList = BoardConfirmDAL.ReadTopicList(CurrentPage, PageSize, SizePerPage, Forum.StylePath, BoardID, out PageInfo, DataBase);

                // Each topic reuses the cleared builder for one row of the BoardConfirm2 template.
                foreach (TopicInfo mTopicInfo in mList)
                {
                    sBuilder.Append(Template.BoardConfirm2);
                    sBuilder.Replace("{$Style_Path}", Forum.StylePath);
                    sBuilder.Replace("{$TopicID}", mTopicInfo.ID.ToString());
                    sBuilder.Replace("{$Topic_AddUser}", Filter.ReCode(mTopicInfo.AddUser));
                    sBuilder.Replace("{$Topic_Click}", mTopicInfo.Click.ToString());
                    sBuilder.Replace("{$Topic_Reply}", mTopicInfo.Reply.ToString());
                    sBuilder.Replace("{$Topic_LastReplyUser}", Filter.ReCode(mTopicInfo.LastReplyUser));
                    sBuilder.Replace("{$Topic_LastReplyTime}", mTopicInfo.LastReplyTime.ToString());

                    // The icon is picked by later overrides. It starts as hot when there are more
                    // than 10 replies (11 gives hot, 10 gives normal), then good, vote and lock
                    // each replace it in that order. So a locked topic with votes shows the lock
                    // icon.
                    if (mTopicInfo.Reply > 10)
                        Pic = Forum.StylePath + "/topic_hot.gif";
                    else
                        Pic = Forum.StylePath + "/topic_normal.gif";

                    // The title is wrapped in a link to Topic.aspx carrying BoardID and TopicID.
                    // Good topics also get the good.gif image after the link.
                    if (mTopicInfo.IsGood)
                    {
                        mTopicInfo.Title = "<a href=Topic.aspx?BoardID=" + mTopicInfo.BoardID + "&TopicID=" + mTopicInfo.ID + ">" + mTopicInfo.Title + "</a>&nbsp;&nbsp;<img src='" + Forum.StylePath + "/good.gif' border=0>";
                        Pic = Forum.StylePath + "/topic_good.gif";
                    }
                    else
                        mTopicInfo.Title = "<a href=Topic.aspx?BoardID=" + mTopicInfo.BoardID + "&TopicID=" + mTopicInfo.ID + ">" + mTopicInfo.Title + "</a>";
                    if (mTopicInfo.VoteNum != 0)
                        Pic = Forum.StylePath + "/topic_vote.gif";
                    if (mTopicInfo.IsLock)
                        Pic = Forum.StylePath + "/topic_lock.gif";
                    // Year, month and day are compared with DateTime.Now separately, so a topic
                    // added at any hour of the current day gets the new.gif mark.
                    if ((mTopicInfo.AddTime.Year == System.DateTime.Now.Year) && (mTopicInfo.AddTime.Month == System.DateTime.Now.Month) && (mTopicInfo.AddTime.Day == System.DateTime.Now.Day))
                        mTopicInfo.Title = mTopicInfo.Title + "&nbsp;&nbsp;<img src=" + Forum.StylePath + "/new.gif align=absmiddle>";

                    sBuilder.Replace("{$Topic_Pic}", Pic);
                    // The title, now holding the added link and image markup, goes through
                    // Filter.ReCode like the other user text.
                    sBuilder.Replace("{$Topic_Title}", Filter.ReCode(mTopicInfo.Title));
                    // GetFollowPage receives the topic's reply count and the fixed value 10, along
                    // with the style path.
                    sBuilder.Replace("{$Topic_Page}", PageLead.GetFollowPage(mTopicInfo.BoardID, mTopicInfo.ID, mTopicInfo.Reply, 10, Forum.StylePath));

                    HttpContext.Current.Response.Write(sBuilder.ToString());
                    sBuilder.Remove(0, sBuilder.Length);
                }

                // The footer piece gets the pager HTML returned by ReadTopicList.
                sBuilder.Append(Template.BoardConfirm3);
                sBuilder.Replace("{$Style_Path}", Forum.StylePath);
                sBuilder.Replace("{$Pellenex_Foot}", Template.Foot);
                sBuilder.Replace("{$BoardConfirm_Page}", PageInfo);
                HttpContext.Current.Response.Write(sBuilder.ToString());

                DataBase.Dispose();
            }
        }

        /// <summary>
        /// 检查权限
        /// </summary>
        /// <param name="BoardID">论坛ID</param>
        public static void CheckRight(int BoardID)
        {
            // IsMaster becomes true on the first board in the chain whose master list names the
            // session user.
            bool IsMaster = false;

            // 得到用户权限
            BoardInfo mBoardInfo = Public.ReadBoardInfo(BoardID.ToString());
            if (mBoardInfo == null)
                Err.Deal("参数错误4");

            int FatherID = mBoardInfo.FatherID;
            // The name is wrapped in "|" on both sides before the substring search, so it matches
            // only a whole pipe-bounded entry. For example, "|tom|" is found in "|ann|tom|" but
            // not in "|tommy|".
            if (mBoardInfo.Master.IndexOf("|" + Filter.ReCode(Session.Name) + "|") > -1)
                IsMaster = true;

            // The walk stops at a FatherID of 0 or at the first match. Each ancestor is read by
            // its ID.
            while ((FatherID != 0) && (!IsMaster))
            {
                BoardInfo pBoardInfo = Public.ReadBoardInfo(FatherID.ToString());
                if (pBoardInfo.Master.IndexOf("|" + Filter.ReCode(Session.Name) + "|") > -1)
                    IsMaster = true;
                FatherID = pBoardInfo.FatherID;
            }

            // Access is refused only when the user masters no board in the chain and their level
            // is neither of the two named levels.
            if ((!IsMaster) && (Session.Level != "管理员") && (Session.Level != "超级版主"))
                Err.Deal("没有权限");
        }

        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="TopicID">贴子ID列表</param>
        public static void Confirm(string TopicID)
        {
            // The TopicID list string is handed to the DAL as-is.
            using (DataBase DataBase = new DataBase())
            {
                BoardConfirmDAL.Confirm(TopicID, DataBase);
            }

            // Script.Alert is pointed at RawUrl, so it leads back to the same review page.
            Script.Alert("操作成功", HttpContext.Current.Request.RawUrl);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="TopicID">贴子ID列表</param>
        /// <param name="BoardID">论坛ID</param>
        public static void Del(string TopicID, int BoardID)
        {
            // One log entry describes the whole batch, so TopicID and ReplyID are 0 and the coin
            // and point amounts are 0.
            LogInfo mLogInfo = new LogInfo();
            mLogInfo.Type = "批量删除";
            mLogInfo.Title = "批量删除";
            mLogInfo.Content = "批量删除";
            mLogInfo.CoinNum = 0;
            mLogInfo.PointNum = 0;
            mLogInfo.BoardID = BoardID;
            mLogInfo.TopicID = 0;
            mLogInfo.ReplyID = 0;
            mLogInfo.User = Filter.SafeCode(Session.Name);
            mLogInfo.DealUser = string.Empty;
            mLogInfo.Reason = string.Empty;
            mLogInfo.AddTime = System.DateTime.Now;

            // The board's FatherPath is passed on to BoardConfirmDAL.Del.
            BoardInfo mBoardInfo = Public.ReadBoardInfo(BoardID.ToString());
            using (DataBase DataBase = new DataBase())
            {
                // The log row is inserted before the delete, on the same connection.
                Public.InsertLog(mLogInfo, DataBase);
                BoardConfirmDAL.Del(TopicID, BoardID, mBoardInfo.FatherPath, DataBase);
            }

            Script.Alert("操作成功", HttpContext.Current.Request.RawUrl);
        }
    }
}
