/*
 * Reads one page of forum users into UserInfo objects through a PagerClass set up for the
 * Pellenex_User table, and returns the pager's page string through the out parameter. The Action
 * argument picks the sort column and is also put into the pager's query string. The sort is always
 * descending. The reader is read to the end and disposed before GetPage is called on the same
 * pager.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using Pellenex.Function;
using Pellenex.Model;

namespace Pellenex.DAL
{
	/// <summary>
	/// 用户列表DAL
	/// </summary>
	public sealed class BbsUserDAL
	{
        #region 论坛用户管理函数

        /// <summary>
        /// 读取用户列表
        /// </summary>
        /// <param name="Action">操作类型</param>
        /// <param name="CurrentPage">当前页</param>
        /// <param name="PageSize">分页大小</param>
        /// <param name="SizePerPage">每页大小</param>
        /// <param name="StylePath">模板路径</param>
        /// <param name="PageString">分页</param>
        /// <param name="db">数据库</param>
        /// <returns></returns>
        public static System.Collections.ArrayList ReadUserList(string Action, int CurrentPage, int PageSize, int SizePerPage, string StylePath, out string PageString, DataBase db)
        {
            ArrayList UserList = new ArrayList();
            PagerClass p = new PagerClass();
            p.TableName = "Pellenex_User";
            p.Fields = "ID,User_Sex,User_Name,User_Topic,User_Reply,User_LogTime,User_RegTime,User_Coin,User_Point";
            p.OrderField = "ID";
            p.OrderType = "Desc";
            p.PageSize = PageSize;
            p.CurrentPage = CurrentPage;
            p.SizePerPage = SizePerPage;
            p.StylePath = StylePath;
            p.Condition = "None";
            // Only the exact, case-sensitive strings "Coin" and "Point" change the sort column.
            // Any other Action, such as "coin" or an empty string, keeps the default ID order.
            if (Action == "Coin") { p.OrderField = "User_Coin" ; } 
            if (Action == "Point") { p.OrderField = "User_Point" ; }
            // The Action value is passed on unchanged to the pager, so "Coin" becomes
            // "Action=Coin" in its QueryString.
            p.QueryString = "Action=" + Action;
            using (OleDbDataReader read = p.ExecuteReader(db))
            {
                while (read.Read())
                {
                    UserInfo info = new UserInfo();
                    // The column indexes follow the order of the Fields list. GetInt32 and
                    // GetDateTime throw on DBNull, so those columns must hold values. Sex and Name
                    // go through ToString, which also accepts DBNull.
                    info.ID = read.GetInt32(0);
                    info.Sex = read[1].ToString() ;
                    info.Name = read[2].ToString() ;
                    info.Topic = read.GetInt32(3);
                    info.Reply = read.GetInt32(4);
                    info.LogTime = read.GetDateTime(5);
                    info.RegTime = read.GetDateTime(6);
                    info.Coin = read.GetInt32(7);
                    info.Point = read.GetInt32(8);
                    UserList.Add(info);
                }
            }
            // GetPage is called only after the using block has closed the reader that
            // ExecuteReader returned.
            PageString = p.GetPage(db);
            return UserList;
        }

        #endregion
    }
}
