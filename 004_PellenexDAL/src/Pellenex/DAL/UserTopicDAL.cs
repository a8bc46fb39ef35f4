/*
 * Lists one page of the topics a user has posted, newest first by ID, using PagerClass for the
 * paging. Topics whose Topic_IsDel is not 0 are left out, and the pager's page-link text is
 * returned through PageString.
 */
using System.Collections;
using System.Data.OleDb;
using Pellenex.Model;

namespace Pellenex.DAL
{
    public sealed class UserTopicDAL
    {
        /// <summary>
        /// CurrentPage, PageSize, SizePerPage and StylePath are passed to the pager unchanged. The
        /// reader is read to the end and closed before GetPage is called.
        /// </summary>
        public static ArrayList ReadTopicList(int CurrentPage, int PageSize, int SizePerPage, string StylePath, string UserName, out string PageString, DataBase db)
        {
            #region 数据库操作参数
            PagerClass pager = new PagerClass();
            pager.TableName = "Pellenex_Topic";
            pager.Fields = "ID,Topic_BoardID,Topic_Title,Topic_AddUser,Topic_Click,Topic_Reply,Topic_LastReplyUser,Topic_LastReplyTime,Topic_Mode,Topic_IsLock,Topic_AddTime,Topic_VoteNum";
            pager.OrderField = "ID";
            pager.OrderType = "Desc";
            pager.PageSize = PageSize;
            pager.CurrentPage = CurrentPage;
            pager.SizePerPage = SizePerPage;
            pager.StylePath = StylePath;
            pager.QueryString = "Name=" + UserName;
            // Only single quotes are doubled, which keeps the name inside one SQL string literal;
            // the match is on the exact stored author name.
            pager.Condition = "Where Topic_AddUser='" + UserName.Replace("'", "''") + "' And Topic_IsDel=0";
            #endregion

            ArrayList arrayList = new ArrayList();

            using ( OleDbDataReader dataReader = pager.ExecuteReader(db) )
            {
                while ( dataReader.Read() )
                {
                    TopicInfo topic = new TopicInfo();
                    topic.ID = dataReader.GetInt32(0);
                    topic.BoardID = dataReader.GetInt32(1);
                    topic.Title = dataReader[2].ToString();
                    topic.AddUser = dataReader[3].ToString();
                    topic.Click = dataReader.GetInt32(4);
                    topic.Reply = dataReader.GetInt32(5);
                    topic.LastReplyUser = dataReader[6].ToString();
                    // GetDateTime throws on DBNull, so a topic with no replies must still have a
                    // Topic_LastReplyTime value.
                    topic.LastReplyTime = dataReader.GetDateTime(7);
                    topic.Mode = dataReader.GetInt32(8);
                    // Topic_IsLock is read with GetBoolean, so the column must be a boolean type.
                    // UserLoginDAL instead converts User_IsLock with Convert.ToBoolean.
                    topic.IsLock = dataReader.GetBoolean(9);
                    topic.AddTime = dataReader.GetDateTime(10);
                    topic.VoteNum = dataReader.GetInt32(11);
                    arrayList.Add(topic);
                }
            }
            PageString = pager.GetPage(db);
            return arrayList;
        }
    }
}
