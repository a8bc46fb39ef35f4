/*
 * Renders a board's operation log. The master check walks up through the board's ancestors, the
 * same way BoardConfirmBLL.CheckRight does. Here it only decides whether each row shows the user
 * who acted or the placeholder "保密". A header, one row per entry from BoardLogDAL.ReadLogList, and
 * a footer with pager HTML are each filled, written and cleared in turn.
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
    /// 操作记录页面包装类
    /// </summary>
    public sealed class BoardLogBLL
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
            // 判断是否论坛管理员或版主
            bool IsMaster = false;

            // 得到用户权限
            BoardInfo mBoardInfo = Public.ReadBoardInfo(BoardID.ToString());
            // A missing board goes to Err.Deal before the master check reads its fields.
            if (mBoardInfo == null)
                Err.Deal("参数错误");

            int FatherID = mBoardInfo.FatherID;
            if (mBoardInfo.Master.IndexOf("|" + Filter.ReCode(Session.Name) + "|") > -1)
                IsMaster = true;

            // The loop climbs FatherID links until it reaches 0 or finds the user in a master
            // list.
            while ((FatherID != 0) && (!IsMaster))
            {
                BoardInfo pBoardInfo = Public.ReadBoardInfo(FatherID.ToString());
                if (pBoardInfo.Master.IndexOf("|" + Filter.ReCode(Session.Name) + "|") > -1)
                    IsMaster = true;
                FatherID = pBoardInfo.FatherID;
            }

            StringBuilder sBuilder = new StringBuilder();

            sBuilder.Append(Template.BoardLog1);
            sBuilder.Replace("{$Bbs_Name}", Forum.BbsName);
            sBuilder.Replace("{$Pellenex_Top}", Public.ReplaceTop(Template.Top));
            sBuilder.Replace("{$Style_Path}", Forum.StylePath);
            sBuilder.Replace("{$BoardID}", BoardID.ToString());
            sBuilder.Replace("{$Board_Title}", Filter.ReCode(mBoardInfo.Title));
            HttpContext.Current.Response.Write(sBuilder.ToString());
            sBuilder.Remove(0, sBuilder.Length);

            // 反响的页面数
            string PageInfo = string.Empty;
            // 日志列表
            ArrayList listLog = new ArrayList();

            // The connection is released right after the read, so the rows below are rendered from
            // the in-memory list.
            using (DataBase DataBase = new DataBase())
            {
                listLog = BoardLogDAL.ReadLogList(CurrentPage, PageSize, SizePerPage, Forum.StylePath, BoardID, out PageInfo, DataBase);
            }

            foreach (LogInfo mLogInfo in listLog)
            {
                sBuilder.Append(Template.BoardLog2);
                sBuilder.Replace("{$Style_Path}", Forum.StylePath);
                sBuilder.Replace("{$Log_Type}", mLogInfo.Type);
                sBuilder.Replace("{$Log_DealUser}", Filter.ReCode(mLogInfo.DealUser));

                // Masters of the board chain and the two named levels see the acting user.
                // Everyone else sees "保密", while the dealing user and reason are shown to all.
                if (IsMaster || (Session.Level == "管理员") || (Session.Level == "超级版主"))
                {
                    sBuilder.Replace("{$Log_User}", Filter.ReCode(mLogInfo.User));
                }
                else
                {
                    sBuilder.Replace("{$Log_User}", "保密");
                }

                sBuilder.Replace("{$Log_Reason}", Filter.ReCode(mLogInfo.Reason));
                sBuilder.Replace("{$Log_Coin}", mLogInfo.CoinNum.ToString());
                sBuilder.Replace("{$Log_Point}", mLogInfo.PointNum.ToString());
                sBuilder.Replace("{$Log_AddTime}", mLogInfo.AddTime.ToString());
                HttpContext.Current.Response.Write(sBuilder.ToString());
                sBuilder.Remove(0, sBuilder.Length);
            }

            // The footer gets the pager HTML returned by ReadLogList.
            sBuilder.Append(Template.BoardLog3);
            sBuilder.Replace("{$Pellenex_Foot}", Template.Foot);
            sBuilder.Replace("{$Style_Path}", Forum.StylePath);
            sBuilder.Replace("{$BoardLog_Page}", PageInfo);
            HttpContext.Current.Response.Write(sBuilder.ToString());
        }
    }
}
