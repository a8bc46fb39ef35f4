/*
 * Holds permission codes as integer constants: 1 through 40 in one unbroken run, plus one code at
 * 100 set apart. Being const, each value is copied into any compiled caller, so renumbering a code
 * means rebuilding every assembly that uses it.
 */
namespace Pellenex.Enum
{

    /// <summary>
    /// 权限常量
    /// </summary>
    public class Power
    {
        /// <summary>
        /// 版面权限
        /// </summary>
        public const int ViewTopicList = 1;
        /// <summary>
        /// Codes 1 to 6 cover viewing, and every code must stay unique, since two equal values
        /// could not be told apart.
        /// </summary>
        public const int ViewTopicContent = 2;
        public const int ViewHideTopic = 3;
        public const int ViewUserInfo = 4;
        public const int ViewOnlineList = 5;
        public const int ViewOnlineUserIP = 6;
        /// <summary>
        /// Codes 7 to 12 cover adding a new topic of each kind.
        /// </summary>
        public const int AddNormalTopic = 7;
        public const int AddVoteTopic = 8;
        public const int AddCoinTopic = 9;
        public const int AddReplyTopic = 10;
        public const int AddColorTopic = 11;
        public const int AddRightTopic = 12;
        public const int ReplyNormalTopic = 13;
        public const int ReplyLockTopic = 14;
        public const int EditSelfTopic = 15;
        public const int EditSelfReply = 16;
        public const int DelSelfTopic = 17;
        public const int DelSelfReply = 18;
        /// <summary>
        /// Codes 19 to 30 act on topics, several in pairs where a Del code follows its base code,
        /// as GoodTopic 22 and DelGoodTopic 23.
        /// </summary>
        public const int MainTopTopic = 19;
        public const int TopTopic = 20;
        public const int DelTopTopic = 21;
        public const int GoodTopic = 22;
        public const int DelGoodTopic = 23;
        public const int MoveTopic = 24;
        public const int LockTopic = 25;
        public const int DelLockTopic = 26;
        public const int HideTopic = 27;
        public const int DelHideTopic = 28;
        public const int EditTopic = 29;
        public const int DelTopic = 30;
        public const int TopicCoin = 31;
        public const int TopicPoint = 32;
        public const int ReplyCoin = 33;
        public const int ReplyPoint = 34;
        public const int ViewCoinTopic = 35;
        public const int ViewReplyTopic = 36;
        public const int ViewRightTopic = 37;
        public const int AddLockBoardTopic = 38;
        public const int ReplyLockBoardTopic = 39;
        public const int DownLoadFile = 40;
        /// <summary>
        /// At 100 it leaves 41 to 99 free, so codes appended after 40 cannot collide with it.
        /// </summary>
        public const int BackGround = 100;
    }
}
