/*
 * Fetches a short list of recent topics for quoting elsewhere, as TopicInfo objects in an
 * ArrayList.
 */
using System;
using Pellenex.Function;
using System.Collections;
using System.Data.OleDb;

namespace Pellenex.DAL
{
    public sealed class BbsQuoteDAL
    {
        /// <summary>
        /// Returns at most Num non-deleted topics. BoardID 0 means all boards and Type 3 keeps only
        /// good topics. Type 2 sorts by clicks, highest first, then by ID, and any other Type sorts
        /// newest first.
        /// </summary>
        public static ArrayList Quote(int BoardID, int Num, int Type, DataBase db)
        {
            ArrayList TopicList = new ArrayList();
            string strSql = "Select Top " + Num + " ID,Topic_BoardID,Topic_Title,Topic_AddUser,Topic_AddTime From Pellenex_Topic Where Topic_IsDel=0";
            if (BoardID != 0)
            {
                strSql = strSql + " And Topic_BoardID=" + BoardID;
                if (Type == 3)
                {
                    strSql += " And Topic_IsGood=True";
                }
            }
            else
            {
                if (Type == 3)
                {
                    strSql += " And Topic_IsGood=True";
                }
            }
            if (Type == 2)
            {
                strSql += " Order By Topic_Click Desc,ID";
            }
            else
            {
                strSql += " Order By ID Desc";
            }
            using (OleDbDataReader dr = db.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    Pellenex.Model.TopicInfo topic=new Pellenex.Model.TopicInfo();
                    // GetInt32 and GetDateTime need these columns to hold non-null values of those
                    // types.
                    topic.ID = dr.GetInt32(0);
                    topic.BoardID = dr.GetInt32(1);
                    topic.Title = dr[2].ToString();
                    topic.AddUser = dr[3].ToString();
                    topic.AddTime = dr.GetDateTime(4);
                    TopicList.Add(topic);
                }
            }
            return TopicList;
        }
    }
}
