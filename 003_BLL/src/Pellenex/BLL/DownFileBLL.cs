/*
 * Returns the download result only after checking that the session user's group holds the
 * file-download power on the board.
 */
namespace Pellenex.BLL
{
    using Pellenex.DAL;
    using Pellenex.Function;
    using Pellenex.Model;

    /// <summary>
    /// 下载附件页面包装类
    /// </summary>
    public sealed class DownFileBLL
    {
        /// <summary>
        /// 下载
        /// </summary>
        /// <param name="BoardID">论坛ID</param>
        /// <param name="FileID">附件ID</param>
        public static string DownLoad(int BoardID, int FileID)
        {
            // Power is looked up per board and session group. A missing record and a missing
            // DownLoadFile flag both reach Err.Deal with the same message.
            BoardPowerInfo mBoardPowerInfo = Public.ReadBoardPower(BoardID.ToString(), Session.GroupID.ToString());
            if (mBoardPowerInfo == null)
                Err.Deal("你无权下载该附件");

            string CurPower = mBoardPowerInfo.Power;

            if (!Public.CheckPower(CurPower, Pellenex.Enum.Power.DownLoadFile))
                Err.Deal("你无权下载该附件");

            // 读取附件信息
            return DownFileDAL.DownLoad(BoardID, FileID);
        }
    }
}
