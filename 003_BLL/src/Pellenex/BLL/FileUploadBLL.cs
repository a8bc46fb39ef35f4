/*
 * Reads and records attachment uploads for the current session user through FileUploadDAL. Each
 * call opens its own DataBase.
 */
namespace Pellenex.BLL
{
    using Pellenex.DAL;
    using Pellenex.Function;
    using Pellenex.Model;
    using System;

    /// <summary>
    /// 附件上传页面包装类
    /// </summary>
    public sealed class FileUploadBLL
    {
        /// <summary>
        /// 读取用户上传状况
        /// </summary>
        /// <param name="UserUploadNum">上传次数</param>
        /// <param name="UserUploadTime">时间</param>
        public static void ReadUserUploadState(ref int UserUploadNum, ref System.DateTime UserUploadTime)
        {
            // IsRes holds the DAL's report of whether a record was found for Session.ID.
            bool IsRes = false;

            using (DataBase DataBase = new DataBase())
            {
                // The two ref arguments are passed straight through to the DAL, which fills them.
                IsRes = FileUploadDAL.ReadUserUploadState(ref UserUploadNum, ref UserUploadTime, Session.ID, DataBase);
            }

            // When the DAL reports no record, Script.Alert is called with no redirect URL.
            if (!IsRes)
                Script.Alert("数据不存在");
        }

        /// <summary>
        /// 更新上传信息
        /// </summary>
        /// <param name="BoardID">论坛ID</param>
        /// <param name="TopicID">贴子ID</param>
        /// <param name="ReplyID">回复ID</param>
        /// <param name="FileName">附件路径</param>
        /// <param name="FileSize">附件大小</param>
        /// <param name="Action">动作</param>
        /// <param name="UploadType">上传类型</param>
        /// <returns>返回附件ID</returns>
        public static int UpdateUploadData(string BoardID, string TopicID, string ReplyID, string FileName, string FileSize, string Action, string UploadType)
        {
            using (DataBase DataBase = new DataBase())
            {
                // The IDs stay as strings and are not parsed here. The session ID and name are
                // added, and the DAL's result is returned as the attachment ID.
                return FileUploadDAL.UpdateUploadData(BoardID, TopicID, ReplyID, FileName, FileSize, Action, UploadType, Session.ID, Session.Name, DataBase);
            }
        }
    }
}
