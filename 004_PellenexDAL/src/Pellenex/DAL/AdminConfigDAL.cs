using System;
using System.Data;

using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.DAL
{
    /// <summary>
    /// 论坛基本设置操作类
    /// </summary>
    public class AdminConfigDAL
    {
        /// <summary>
        /// 读取论坛基本设置
        /// </summary>
        /// <param name="db">数据库连接</param>
        /// <returns>论坛设置数据</returns>
        public ForumInfo ReadConfig(DataBase db)
        {
            ForumInfo forum = new ForumInfo();
            using (var _read = db.ExecuteReader("Select Top 1 Bbs_Name,Bbs_Rule,Forbidden_IP,Bad_Word,Is_UserList,Is_UserReg,Is_Open,Refresh_Time,Topic_Time,Reply_Time,Face_UploadCoin,Face_UploadSize,Login_Coin,Login_Point,Topic_Coin,Topic_Point,Reply_Coin,Reply_Point,Topic_GoodCoin,Topic_GoodPoint,Topic_DelCoin,Topic_DelPoint,Reply_DelCoin,Reply_DelPoint,Boy_Pic,Girl_Pic,Max_PicHeight,Max_PicWidth,Reg_Coin,Reg_Point,Admin_Pic,SuperMaster_Pic,Master_Pic,Honour_Pic,Reg_Pic,Other_Pic,Guest_Pic,Pic_PerLine,Face_PerLine,Topic_PerTime,Reply_PerTime,Admin_Path,Pic_Width,Pic_Height,Allow_Upload,User_NeedConfirm,Upload_Face,Upload_File From Pellenex_Config"))
            {
                if (_read.Read())
                {
                    forum.BbsName = _read["Bbs_Name"].ToString();
                    forum.BbsRule = _read["Bbs_Rule"].ToString();
                    forum.ForbiddenIP = _read["Forbidden_IP"].ToString();
                    forum.BadWord = _read["Bad_Word"].ToString();
                    forum.IsUserList = Convert.ToBoolean(_read["Is_UserList"]);
                    forum.IsUserReg = Convert.ToBoolean(_read["Is_UserReg"]);
                    forum.IsOpen = Convert.ToBoolean(_read["Is_Open"]);
                    forum.RefreshTime = Convert.ToInt32(_read["Refresh_Time"]);
                    forum.TopicTime = Convert.ToInt32(_read["Topic_Time"]);
                    forum.ReplyTime = Convert.ToInt32(_read["Reply_Time"]);
                    forum.FaceUploadCoin = Convert.ToInt32(_read["Face_UploadCoin"]);
                    forum.FaceUploadSize = Convert.ToInt32(_read["Face_UploadSize"]);
                    forum.LoginCoin = Convert.ToInt32(_read["Login_Coin"]);
                    forum.LoginPoint = Convert.ToInt32(_read["Login_Point"]);
                    forum.TopicCoin = Convert.ToInt32(_read["Topic_Coin"]);
                    forum.TopicPoint = Convert.ToInt32(_read["Topic_Point"]);
                    forum.ReplyCoin = Convert.ToInt32(_read["Reply_Coin"]);
                    forum.ReplyPoint = Convert.ToInt32(_read["Reply_Point"]);
                    forum.TopicGoodCoin = Convert.ToInt32(_read["Topic_GoodCoin"]);
                    forum.TopicGoodPoint = Convert.ToInt32(_read["Topic_GoodPoint"]);
                    forum.TopicDelCoin = Convert.ToInt32(_read["Topic_DelCoin"]);
                    forum.TopicDelPoint = Convert.ToInt32(_read["Topic_DelPoint"]);
                    forum.ReplyDelCoin = Convert.ToInt32(_read["Reply_DelCoin"]);
                    forum.ReplyDelPoint = Convert.ToInt32(_read["Reply_DelPoint"]);
                    forum.BoyPic = _read["Boy_Pic"].ToString();
                    forum.GirlPic = _read["Girl_Pic"].ToString();
                    forum.MaxPicHeight = Convert.ToInt32(_read["Max_PicHeight"]);
                    forum.MaxPicWidth = Convert.ToInt32(_read["Max_PicWidth"]);
                    forum.RegCoin = Convert.ToInt32(_read["Reg_Coin"]);
                    forum.RegPoint = Convert.ToInt32(_read["Reg_Point"]);
                    forum.AdminPic = _read["Admin_Pic"].ToString();
                    forum.SuperMasterPic = _read["SuperMaster_Pic"].ToString();
                    forum.MasterPic = _read["Master_Pic"].ToString();
                    forum.HonourPic = _read["Honour_Pic"].ToString();
                    forum.RegPic = _read["Reg_Pic"].ToString();
                    forum.OtherPic = _read["Other_Pic"].ToString();
                    forum.GuestPic = _read["Guest_Pic"].ToString();
                    forum.PicPerLine = Convert.ToInt32(_read["Pic_PerLine"]);
                    forum.FacePerLine = Convert.ToInt32(_read["Face_PerLine"]);
                    forum.TopicPerTime = Convert.ToInt32(_read["Topic_PerTime"]);
                    forum.ReplyPerTime = Convert.ToInt32(_read["Reply_PerTime"]);
                    forum.AdminPath = _read["Admin_Path"].ToString();
                    forum.PicWidth = Convert.ToInt32(_read["Pic_Width"]);
                    forum.PicHeight = Convert.ToInt32(_read["Pic_Height"]);
                    forum.AllowUpload = Convert.ToInt32(_read["Allow_Upload"]);
                    forum.UserNeedConfirm = Convert.ToInt32(_read["User_NeedConfirm"]);
                    forum.UploadFace = _read["Upload_Face"].ToString();
                    forum.UploadFile = _read["Upload_File"].ToString();
                }
                else
                {
                    Script.Alert("数据不存在");
                }
            }

            return forum;
        }

        /// <summary>
        /// 更新论坛基本设置
        /// </summary>
        /// <param name="forum">论坛设置数据</param>
        /// <param name="db">数据库连接</param>
        public void UpdateConfig(ForumInfo forum, DataBase db)
        {
            string SqlCmd = "Update Pellenex_Config Set " +
                "Bbs_Name='" + Escape(forum.BbsName) + "'," +
                "Bbs_Rule='" + Escape(forum.BbsRule) + "'," +
                "Forbidden_IP='" + Escape(forum.ForbiddenIP) + "'," +
                "Bad_Word='" + Escape(forum.BadWord) + "'," +
                "Is_UserList=" + Convert.ToInt32(forum.IsUserList) + "," +
                "Is_UserReg=" + Convert.ToInt32(forum.IsUserReg) + "," +
                "Is_Open=" + Convert.ToInt32(forum.IsOpen) + "," +
                "Refresh_Time=" + forum.RefreshTime + "," +
                "Topic_Time=" + forum.TopicTime + "," +
                "Reply_Time=" + forum.ReplyTime + "," +
                "Face_UploadCoin=" + forum.FaceUploadCoin + "," +
                "Face_UploadSize=" + forum.FaceUploadSize + "," +
                "Login_Coin=" + forum.LoginCoin + "," +
                "Login_Point=" + forum.LoginPoint + "," +
                "Topic_Coin=" + forum.TopicCoin + "," +
                "Topic_Point=" + forum.TopicPoint + "," +
                "Reply_Coin=" + forum.ReplyCoin + "," +
                "Reply_Point=" + forum.ReplyPoint + "," +
                "Topic_GoodCoin=" + forum.TopicGoodCoin + "," +
                "Topic_GoodPoint=" + forum.TopicGoodPoint + "," +
                "Topic_DelCoin=" + forum.TopicDelCoin + "," +
                "Topic_DelPoint=" + forum.TopicDelPoint + "," +
                "Reply_DelCoin=" + forum.ReplyDelCoin + "," +
                "Reply_DelPoint=" + forum.ReplyDelPoint + "," +
                "Boy_Pic='" + Escape(forum.BoyPic) + "'," +
                "Girl_Pic='" + Escape(forum.GirlPic) + "'," +
                "Max_PicHeight=" + forum.MaxPicHeight + "," +
                "Max_PicWidth=" + forum.MaxPicWidth + "," +
                "Reg_Coin=" + forum.RegCoin + "," +
                "Reg_Point=" + forum.RegPoint + "," +
                "Admin_Pic='" + Escape(forum.AdminPic) + "'," +
                "SuperMaster_Pic='" + Escape(forum.SuperMasterPic) + "'," +
                "Master_Pic='" + Escape(forum.MasterPic) + "'," +
                "Honour_Pic='" + Escape(forum.HonourPic) + "'," +
                "Reg_Pic='" + Escape(forum.RegPic) + "'," +
                "Other_Pic='" + Escape(forum.OtherPic) + "'," +
                "Guest_Pic='" + Escape(forum.GuestPic) + "'," +
                "Pic_PerLine=" + forum.PicPerLine + "," +
                "Face_PerLine=" + forum.FacePerLine + "," +
                "Topic_PerTime=" + forum.TopicPerTime + "," +
                "Reply_PerTime=" + forum.ReplyPerTime + "," +
                "Admin_Path='" + Escape(forum.AdminPath) + "'," +
                "Pic_Width=" + forum.PicWidth + "," +
                "Pic_Height=" + forum.PicHeight + "," +
                "Allow_Upload=" + forum.AllowUpload + "," +
                "User_NeedConfirm=" + forum.UserNeedConfirm + "," +
                "Upload_Face='" + Escape(forum.UploadFace) + "'," +
                "Upload_File='" + Escape(forum.UploadFile) + "'";
            db.ExecuteNonQuery(SqlCmd);

            PublicDAL.Refresh_Cache(db);
        }

        private static string Escape(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }
    }
}
