/*
 * Builds the new-topic form for a board and stores the submitted topic. CheckBoard loads a board
 * through TopicAddDAL and rejects a missing board, or a locked one unless the session has the lock
 * power. Display assembles the page from template fragments and offers only the topic types that
 * the user's group may post on that board. It then appends the fragment for the requested mode.
 * AddTopic throttles posting through a session timestamp, normalizes the topic, saves it, updates
 * forum and session tallies, and redirects to the new topic.
 */
using System;
using System.Text;
using System.Web;
using Pellenex.Enum;
using Pellenex.DAL;
using Pellenex.Model;
using System.Data.SqlClient;
using System.Data;
using Pellenex.Function;

namespace Pellenex.BLL
{
    /// <summary>
    /// 发贴类
    /// </summary>
    public sealed class TopicAddBLL
    {
        /// <summary>
        /// Position numbers passed to Public.CheckPower. Powers 7 to 12 are tested against the
        /// board power string, and power 38 against the session power.
        /// </summary>
        private const Int32 PowerTopicNormal = 7;
        private const Int32 PowerTopicVote = 8;
        private const Int32 PowerTopicCoin = 9;
        private const Int32 PowerTopicReply = 10;
        private const Int32 PowerTopicColor = 11;
        private const Int32 PowerTopicRight = 12;
        private const Int32 PowerAddLockBoardTopic = 38;

        /// <summary>
        /// 检查发贴
        /// </summary>
        /// <param name="BoardID">版面ID</param>
        /// <returns>版面信息</returns>
        public static BoardInfo CheckBoard(Int32 BoardID)
        {
            // The initial instance is replaced by the DAL result. An ID of 0 there means no board
            // row was found.
            BoardInfo board = new BoardInfo();
            using (DataBase db = new DataBase())
            {
                board = TopicAddDAL.CheckBoard(BoardID,db);
            }

            if (board.ID == 0)
                Err.Deal("数据不存在");
            else if (board.IsLock && !Public.CheckPower(Session.Power, PowerAddLockBoardTopic))
                Err.Deal("没有权限");
            
            return board;
        }
        /// <summary>
        /// 输出表达界面
        /// </summary>
        /// <param name="BoardID">版面ID</param>
        /// <param name="Action">类型</param>
        public static void Display(Int32 BoardID, Int32 Action)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Template.TopicAdd1);
            sb.Replace("{$Bbs_Name}", Forum.BbsName);
            sb.Replace("{$Pellenex_Top}", Public.ReplaceTop(Template.Top));

            String Topic_Type = String.Empty;
            // Board power is looked up per board and per user group, and null means the group has
            // no entry.
            BoardPowerInfo boardpower = Public.ReadBoardPower(BoardID.ToString(),Session.GroupID.ToString());

            if (boardpower == null)
                Err.Deal("你无权访问该版面");
            String BoardPower = boardpower.Power;

            // Each granted power adds one option. Values 1 to 6 are the type codes posted back,
            // and the first option is only preselected when normal posting is allowed.
            if (Public.CheckPower(BoardPower, PowerTopicNormal))
            { Topic_Type += "<option value=1 selected>普通贴</option>"; }
            if (Public.CheckPower(BoardPower, PowerTopicVote))
            { Topic_Type += "<option value=2>投票贴</option>"; }
            if (Public.CheckPower(BoardPower, PowerTopicRight))
            { Topic_Type += "<option value=3>权限贴</option>"; }
            if (Public.CheckPower(BoardPower, PowerTopicCoin))
            { Topic_Type += "<option value=4>金币购买贴</option>"; }
            if (Public.CheckPower(BoardPower, PowerTopicReply))
            { Topic_Type += "<option value=5>回复可见贴</option>"; }
            if (Public.CheckPower(BoardPower, PowerTopicColor))
            { Topic_Type += "<option value=6>颜色标题贴</option>"; }

            // This stays empty only when the group holds none of the six topic powers.
            if (Topic_Type == String.Empty)
                Pellenex.Function.Script.Alert("没有权限");
            
            sb.Replace("{$Topic_Type}", Topic_Type);

            //检查新注册用户
            DateTime registertime = Convert.ToDateTime(Session.RegTime);
            // For example, with TopicTime 10 and registration 4 minutes ago, 4 < 10, so posting is
            // rejected.
            if ((DateTime.Now - registertime).TotalMinutes < Forum.TopicTime)
            {
                Err.Deal(Forum.TopicTime + "分钟内新注册用户不允许发贴");
            }
            
            // Collects a permission failure for the requested Action. Normal and Reply append no
            // fragment, while Vote, Right, Coin and Color append TopicAdd2, TopicAdd3, TopicAdd5
            // and TopicAdd4 respectively.
            String sError = String.Empty;
            if (Action == TopicMode.Normal)
            {
                if (!Public.CheckPower(BoardPower, PowerTopicNormal))
                {
                    sError = "没有权限";
                }
            }
            if (Action == TopicMode.Vote)
            {
                if (Public.CheckPower(BoardPower, PowerTopicVote))
                { sb.Append(Template.TopicAdd2); }
                else
                { sError = "没有权限"; }
            }
            if (Action == TopicMode.Right)
            {
                if (Public.CheckPower(BoardPower, PowerTopicRight))
                {
                    sb.Append(Template.TopicAdd3);
                    // The group list placeholder only exists in the permission-topic fragment, so
                    // it is filled here.
                    sb.Replace("{$Group_List}", ReadGroup());
                }
                else
                { sError = "没有权限"; }
            }

            if (Action == TopicMode.Coin)
            {
                if (Public.CheckPower(BoardPower, PowerTopicCoin))
                { sb.Append(Template.TopicAdd5); }
                else
                { sError = "没有权限"; }
            }
            if (Action == TopicMode.Reply)
            {
                if (!Public.CheckPower(BoardPower, PowerTopicReply))
                {
                    sError = "没有权限";
                }
            }
            if (Action == TopicMode.Color)
            {
                if (Public.CheckPower(BoardPower, PowerTopicColor))
                { sb.Append(Template.TopicAdd4); }
                else
                { sError = "没有权限"; }
            }

            if (sError != String.Empty)
            { Err.Deal(sError); }

            // The replacements run after any mode fragment is appended, so placeholders inside
            // those fragments are also substituted.
            sb.Append(Template.TopicAdd6);
            sb.Replace("{$Style_Path}", Forum.StylePath);
            sb.Replace("{$BoardID}", BoardID.ToString());
            sb.Replace("{$Bbs_Emot}", Forum.Emot);
            sb.Replace("{$Pellenex_Foot}", Template.Foot);
            HttpContext.Current.Response.Write(sb.ToString());
        }
        /// <summary>
        /// 发贴
        /// </summary>
        /// <param name="topic">贴子Model</param>
        /// <param name="vote">投票Model</param>
        public static void AddTopic(TopicInfo topic, VoteInfo vote)
        {
            // TopicAddTime is set only after a successful post. With TopicPerTime 30 and a
            // previous post 20 seconds ago, last+30s is still later than now, so the post is
            // rejected.
            if (HttpContext.Current.Session["TopicAddTime"] != null)
            {
                DateTime topictime = Convert.ToDateTime(HttpContext.Current.Session["TopicAddTime"]);
                if (topictime.AddSeconds(Forum.TopicPerTime) > DateTime.Now)
                {
                    Err.Deal(Forum.TopicPerTime+"秒内论坛不连续重复发贴");
                }
            }
            // Author and counters are set on the server, overriding whatever values the submitted
            // model carried.
            topic.AddUserID = Convert.ToInt32(Session.ID);
            topic.AddUser = Filter.SafeCode(Session.Name);
            topic.Title = Public.ReplaceBadWord(topic.Title);
            topic.Content = Public.ReplaceBadWord(topic.Content);
            topic.VoteNum = 0;
            topic.Active = 0;
            topic.Click = 0;
            topic.Reply = 0;
            topic.IsTop = false;
            topic.IsLock = false;
            //Vote
            if (vote.Content != null && vote.Content.Trim() != string.Empty)
            {
                topic.Mode =TopicMode.Vote;
                vote.AddUser = Filter.SafeCode(Session.Name);
                vote.AddTime = DateTime.Now;
            }
            
            // Truncation happens after bad-word replacement, so the 50-character cap applies to
            // the replaced text.
            if (topic.Title.Length > 50)
                topic.Title = topic.Title.Substring(0, 50);

            using (DataBase db = new DataBase())
            {
                BoardInfo board = Public.ReadBoardInfo(topic.BoardID.ToString());
                // The topic goes by ref so the DAL can set topic.ID, which the board update and
                // the redirect rely on.
                TopicAddDAL.AddTopic(ref topic, vote, board, Forum.TopicCoin, Forum.TopicPoint, Forum.Table.Order, db);
            }

            Forum.TotalTopic++;
            Forum.TodayTopic++;

            // Session tallies are strings, and TopicNum is reused for coin and point. For example,
            // Coin "100" plus TopicCoin 5 becomes "105".
            Int32 TopicNum = Convert.ToInt32(Session.Topic) + 1;
            Session.Topic = TopicNum.ToString();
            TopicNum = Convert.ToInt32(Session.Coin) + Convert.ToInt32(Forum.TopicCoin);
            Session.Coin = TopicNum.ToString();
            TopicNum = Convert.ToInt32(Session.Point) + Convert.ToInt32(Forum.TopicPoint);
            Session.Point = TopicNum.ToString();
            //最后更新的贴子
            try
            {
                // A failure of the board's last-post update is swallowed, so the topic still
                // counts as posted.
                Public.UpdateBoardInfo(topic.BoardID.ToString(), topic.ID, topic.Title, topic.AddUser,1);
            }
            catch
            { }

            // The timestamp is recorded only after the save and tally updates, feeding the
            // throttle check above.
            HttpContext.Current.Session["TopicAddTime"] = DateTime.Now;
            // Passing true ends the response after the redirect.
            HttpContext.Current.Response.Redirect("Topic.aspx?BoardID=" + topic.BoardID + "&TopicID=" + topic.ID, true);  
        }
        /// <summary>
        /// 取出用户组
        /// </summary>
        private static String ReadGroup()
        {
            String html = string.Empty;
            using (DataBase db = new DataBase())
            {
                DataTable dt = TopicAddDAL.ReadGroup(db);

                //读取列表
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each group row becomes one option, using ID as the value and Group_Name as
                    // the text.
                    html += "<option value=" + dt.Rows[i]["ID"].ToString() + ">" + dt.Rows[i]["Group_Name"].ToString() + "</option>";
                }//end for
                dt.Clear();
            }
            return html;
        }
    }
}
