/*
 * Loads one forum topic with its body text for an admin view, and writes edited fields back.
 * ReadTopicInfo joins the topic row to its content row on their shared ID. UpdateTopic writes the
 * topic table and the content table with two statements keyed on the same ID, escaping text
 * through SqlText.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Pellenex.Function;

namespace Pellenex.DAL
{
    public class AdminTopicViewDAL
    {
        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal, so O'Neil
        /// becomes O''Neil; null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        public Pellenex.Model.TopicInfo ReadTopicInfo(int TopicID, DataBase db)
        {
            Pellenex.Model.TopicInfo ti = new Pellenex.Model.TopicInfo();
            using (OleDbDataReader dr = db.ExecuteReader("Select A.Topic_Title,A.Topic_Click,A.Topic_Mode,A.Topic_IsLock,A.Topic_IsHide,A.Topic_AddUser,A.Topic_AddTime,A.Topic_IP,B.Topic_Content From Pellenex_Topic A Inner Join Pellenex_Content B ON A.ID=B.ID Where A.ID=" + TopicID.ToString()))
            {
                // With no match the returned object keeps its default values and ID stays unset;
                // because of the inner join, a topic without a content row also gives no match.
                if (dr.Read())
                {
                    ti.ID = TopicID;
                    ti.Title = dr[0].ToString();
                    ti.Click = dr.GetInt32(1);
                    ti.Mode = dr.GetInt32(2);
                    ti.IsLock = dr.GetBoolean(3);
                    ti.IsHide = dr.GetBoolean(4);
                    ti.AddUser = dr[5].ToString();
                    ti.AddTime = dr.GetDateTime(6);
                    ti.IP = dr[7].ToString();
                    ti.Content = dr[8].ToString();
                }
            }
            return ti;
        }

        public void UpdateTopic(Pellenex.Model.TopicInfo topic, DataBase db)
        {
            // Booleans are written as 1 or 0 by Convert.ToInt32; Mode, AddUser, AddTime and IP are
            // not written.
            string strSql = "Update Pellenex_Topic Set Topic_Title='" + SqlText(topic.Title) + "',Topic_Click=" + topic.Click.ToString() + ",Topic_IsLock=" + Convert.ToInt32(topic.IsLock) + ",Topic_IsHide=" + Convert.ToInt32(topic.IsHide) + " Where ID=" + topic.ID.ToString();
            db.ExecuteNonQuery(strSql);
            db.ExecuteNonQuery("Update Pellenex_Content Set Topic_Content='" + SqlText(topic.Content) + "' Where ID=" + topic.ID);
        }
    }
}
