using System;
using System.Web;
using Pellenex.DAL;

namespace Pellenex.BLL
{
    /// <summary>
    /// 模板缓存类:各模板段落,取自PublicDAL.Refresh_Template写入的缓存
    /// </summary>
    public sealed class Template
    {
        private static string Read(string Key)
        {
            if (HttpRuntime.Cache[Key] == null)
            {
                PublicDAL.Refresh_Template(Forum.ModelID);
            }
            return HttpRuntime.Cache[Key].ToString();
        }

        public static string Top
        {
            get { return Read("Pellenex_Top"); }
        }
        public static string Foot
        {
            get { return Read("Pellenex_Foot"); }
        }
        public static string Index1
        {
            get { return Read("Pellenex_Index1"); }
        }
        public static string Index2
        {
            get { return Read("Pellenex_Index2"); }
        }
        public static string Index3
        {
            get { return Read("Pellenex_Index3"); }
        }
        public static string Index4
        {
            get { return Read("Pellenex_Index4"); }
        }
        public static string Index5
        {
            get { return Read("Pellenex_Index5"); }
        }
        public static string Index6
        {
            get { return Read("Pellenex_Index6"); }
        }
        public static string Index7
        {
            get { return Read("Pellenex_Index7"); }
        }
        public static string Index8
        {
            get { return Read("Pellenex_Index8"); }
        }
        public static string Index9
        {
            get { return Read("Pellenex_Index9"); }
        }
        public static string Board1
        {
            get { return Read("Pellenex_Board1"); }
        }
        public static string Board2
        {
            get { return Read("Pellenex_Board2"); }
        }
        public static string Board3
        {
            get { return Read("Pellenex_Board3"); }
        }
        public static string Board4
        {
            get { return Read("Pellenex_Board4"); }
        }
        public static string Board5
        {
            get { return Read("Pellenex_Board5"); }
        }
        public static string Topic1
        {
            get { return Read("Pellenex_Topic1"); }
        }
        public static string Topic2
        {
            get { return Read("Pellenex_Topic2"); }
        }
        public static string Topic3
        {
            get { return Read("Pellenex_Topic3"); }
        }
        public static string Topic4
        {
            get { return Read("Pellenex_Topic4"); }
        }
        public static string Topic5
        {
            get { return Read("Pellenex_Topic5"); }
        }
        public static string Topic6
        {
            get { return Read("Pellenex_Topic6"); }
        }
        public static string UserReg
        {
            get { return Read("Pellenex_UserReg"); }
        }
        public static string UserLogin
        {
            get { return Read("Pellenex_UserLogin"); }
        }
        public static string UserModify
        {
            get { return Read("Pellenex_UserModify"); }
        }
        public static string BbsSearch
        {
            get { return Read("Pellenex_BbsSearch"); }
        }
        public static string BbsSearchResult1
        {
            get { return Read("Pellenex_BbsSearchResult1"); }
        }
        public static string BbsSearchResult2
        {
            get { return Read("Pellenex_BbsSearchResult2"); }
        }
        public static string BbsSearchResult3
        {
            get { return Read("Pellenex_BbsSearchResult3"); }
        }
        public static string BbsTopic1
        {
            get { return Read("Pellenex_BbsTopic1"); }
        }
        public static string BbsTopic2
        {
            get { return Read("Pellenex_BbsTopic2"); }
        }
        public static string BbsTopic3
        {
            get { return Read("Pellenex_BbsTopic3"); }
        }
        public static string BbsUser1
        {
            get { return Read("Pellenex_BbsUser1"); }
        }
        public static string BbsUser2
        {
            get { return Read("Pellenex_BbsUser2"); }
        }
        public static string BbsUser3
        {
            get { return Read("Pellenex_BbsUser3"); }
        }
        public static string UserMsgRead
        {
            get { return Read("Pellenex_UserMsgRead"); }
        }
        public static string UserMsgSend
        {
            get { return Read("Pellenex_UserMsgSend"); }
        }
        public static string UserMsg1
        {
            get { return Read("Pellenex_UserMsg1"); }
        }
        public static string UserMsg2
        {
            get { return Read("Pellenex_UserMsg2"); }
        }
        public static string UserMsg3
        {
            get { return Read("Pellenex_UserMsg3"); }
        }
        public static string ReplyEdit1
        {
            get { return Read("Pellenex_ReplyEdit1"); }
        }
        public static string ReplyEdit2
        {
            get { return Read("Pellenex_ReplyEdit2"); }
        }
        public static string ReplyEdit3
        {
            get { return Read("Pellenex_ReplyEdit3"); }
        }
        public static string ReplyEdit4
        {
            get { return Read("Pellenex_ReplyEdit4"); }
        }
        public static string TopicAdd1
        {
            get { return Read("Pellenex_TopicAdd1"); }
        }
        public static string TopicAdd2
        {
            get { return Read("Pellenex_TopicAdd2"); }
        }
        public static string TopicAdd3
        {
            get { return Read("Pellenex_TopicAdd3"); }
        }
        public static string TopicAdd4
        {
            get { return Read("Pellenex_TopicAdd4"); }
        }
        public static string TopicAdd5
        {
            get { return Read("Pellenex_TopicAdd5"); }
        }
        public static string TopicAdd6
        {
            get { return Read("Pellenex_TopicAdd6"); }
        }
        public static string TopicEdit1
        {
            get { return Read("Pellenex_TopicEdit1"); }
        }
        public static string TopicEdit2
        {
            get { return Read("Pellenex_TopicEdit2"); }
        }
        public static string TopicEdit3
        {
            get { return Read("Pellenex_TopicEdit3"); }
        }
        public static string TopicEdit4
        {
            get { return Read("Pellenex_TopicEdit4"); }
        }
        public static string TopicEdit5
        {
            get { return Read("Pellenex_TopicEdit5"); }
        }
        public static string TopicEdit6
        {
            get { return Read("Pellenex_TopicEdit6"); }
        }
        public static string TopicEdit7
        {
            get { return Read("Pellenex_TopicEdit7"); }
        }
        public static string TopicEdit8
        {
            get { return Read("Pellenex_TopicEdit8"); }
        }
        public static string TopicEdit9
        {
            get { return Read("Pellenex_TopicEdit9"); }
        }
        public static string TopicEdit10
        {
            get { return Read("Pellenex_TopicEdit10"); }
        }
        public static string TopicEdit11
        {
            get { return Read("Pellenex_TopicEdit11"); }
        }
        public static string UserFavorite1
        {
            get { return Read("Pellenex_UserFavorite1"); }
        }
        public static string UserFavorite2
        {
            get { return Read("Pellenex_UserFavorite2"); }
        }
        public static string UserFavorite3
        {
            get { return Read("Pellenex_UserFavorite3"); }
        }
        public static string UserInfo
        {
            get { return Read("Pellenex_UserInfo"); }
        }
        public static string UserOnline1
        {
            get { return Read("Pellenex_UserOnline1"); }
        }
        public static string UserOnline2
        {
            get { return Read("Pellenex_UserOnline2"); }
        }
        public static string UserOnline3
        {
            get { return Read("Pellenex_UserOnline3"); }
        }
        public static string UserTopic1
        {
            get { return Read("Pellenex_UserTopic1"); }
        }
        public static string UserTopic2
        {
            get { return Read("Pellenex_UserTopic2"); }
        }
        public static string UserTopic3
        {
            get { return Read("Pellenex_UserTopic3"); }
        }
        public static string UserFriend1
        {
            get { return Read("Pellenex_UserFriend1"); }
        }
        public static string UserFriend2
        {
            get { return Read("Pellenex_UserFriend2"); }
        }
        public static string UserFriend3
        {
            get { return Read("Pellenex_UserFriend3"); }
        }
        public static string UserProtocol
        {
            get { return Read("Pellenex_UserProtocol"); }
        }
        public static string Err
        {
            get { return Read("Pellenex_Err"); }
        }
        public static string Reply
        {
            get { return Read("Pellenex_Reply"); }
        }
        public static string BoardLog1
        {
            get { return Read("Pellenex_BoardLog1"); }
        }
        public static string BoardLog2
        {
            get { return Read("Pellenex_BoardLog2"); }
        }
        public static string BoardLog3
        {
            get { return Read("Pellenex_BoardLog3"); }
        }
        public static string BoardConfirm1
        {
            get { return Read("Pellenex_BoardConfirm1"); }
        }
        public static string BoardConfirm2
        {
            get { return Read("Pellenex_BoardConfirm2"); }
        }
        public static string BoardConfirm3
        {
            get { return Read("Pellenex_BoardConfirm3"); }
        }
        public static string BoardManage1
        {
            get { return Read("Pellenex_BoardManage1"); }
        }
        public static string BoardManage2
        {
            get { return Read("Pellenex_BoardManage2"); }
        }
        public static string BoardManage3
        {
            get { return Read("Pellenex_BoardManage3"); }
        }
    }
}
