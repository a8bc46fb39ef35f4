/*
 * Reads and updates the current session user's face upload data through FaceUploadDAL. Each call
 * opens its own DataBase.
 */
namespace Pellenex.BLL
{
    using Pellenex.DAL;
    using Pellenex.Function;
    using Pellenex.Model;

    /// <summary>
    /// 头象上传页面包装类
    /// </summary>
    public sealed class FaceUploadBLL
    {
        /// <summary>
        /// 读取用户上传数
        /// </summary>
        public static UserInfo ReadUserInfo()
        {
            // The DAL result is returned from inside the using block, so the connection is
            // disposed once the return value is ready.
            using (DataBase DataBase = new DataBase())
            {
                // 读取用户基本信息
                return FaceUploadDAL.ReadUserInfo(Session.ID, DataBase);
            }
        }

        /// <summary>
        /// 更新数据库
        /// </summary>
        /// <param name="FileName">图片路径</param>
        /// <param name="FileSize">附件大小</param>
        public static void UpdateDatabase(string FileName, string FileSize)
        {
            // The upload is recorded with the user's name filtered by SafeCode, their session ID,
            // and the coin amount set in Forum.FaceUploadCoin.
            using (DataBase DataBase = new DataBase())
            {
                // 更新上传数
                FaceUploadDAL.UpdateDatabase(FileName, FileSize, Filter.SafeCode(Session.Name), Session.ID, Forum.FaceUploadCoin, DataBase);
            }
        }
    }
}
