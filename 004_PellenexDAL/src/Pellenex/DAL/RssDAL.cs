/*
 * Returns up to 20 newest non-deleted topics, each with its content, by running one joined query
 * and mapping every row into a TopicInfo.
 */
using System.Data.OleDb;
using System.Collections;
using Pellenex.Function;
using Pellenex.Model;

namespace Pellenex.DAL
{
    public sealed class RssDAL
    {
        /// <summary>
        /// 读取RSS
        /// </summary>
        /// <returns>讨论帖集合</returns>
        public static ArrayList ReadNewTopicList()
        {
            ArrayList list = new ArrayList();
            using (DataBase db = new DataBase())
            {
                // The inner join drops topics without a matching content ID, and descending ID
                // order treats higher IDs as newer.
                using (OleDbDataReader dr = db.ExecuteReader("Select Top 20 A.ID,A.Topic_BoardID,A.Topic_Title,A.Topic_AddUser,A.Topic_AddTime,B.Topic_Content From Pellenex_Topic A Inner Join Pellenex_Content B ON A.ID=B.ID Where A.Topic_IsDel=0 Order By A.ID Desc"))
                {
                    while (dr.Read())
                    {
                        TopicInfo topic = new TopicInfo();
                        // Columns are read by position and must match the select order; GetInt32
                        // and GetDateTime throw on DBNull.
                        topic.ID = dr.GetInt32(0);
                        topic.BoardID = dr.GetInt32(1);
                        topic.Title = dr[2].ToString();
                        topic.AddUser = dr[3].ToString();
                        topic.AddTime = dr.GetDateTime(4);
                        topic.Content = dr[5].ToString();
                        list.Add(topic);
                    }
                }
            }
            // No matching rows gives an empty list, not null.
            return list;
        }
    }
}
