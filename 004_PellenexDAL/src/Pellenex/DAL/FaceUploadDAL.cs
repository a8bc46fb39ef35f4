/*
 * Reads a user's coin balance and picture, and records a face upload. Recording replaces the
 * user's earlier upload rows with one new row stamped with the current time, then deducts the
 * upload cost from the user's coins. Both methods run on a DataBase passed in by the caller and do
 * not dispose it.
 */
using System;
using System.Web;
using System.Data.OleDb;
using Pellenex.DAL;
using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.DAL
{
	public sealed class FaceUploadDAL
	{
		public static UserInfo ReadUserInfo(string UserID,DataBase db)
		{
			// When no row matches the ID, the returned object keeps its default Coin and Pic.
			UserInfo modelUserInfo=new UserInfo();
			using (OleDbDataReader dr =db.ExecuteReader("Select User_Coin,User_Pic From Pellenex_User Where ID=?",new OleDbParameter("@UserID",Convert.ToInt32(UserID))))
			{
				if (dr.Read())
				{
					modelUserInfo.Coin = dr.GetInt32(0);
					modelUserInfo.Pic = dr[1].ToString();
				}
			}
			return modelUserInfo;
		}
		public static void UpdateDatabase(string FileName,string FileSize,string UserName,string UserID,string UploadCoin,DataBase db)
		{
			// Deleting first means a user is left with only the row inserted next.
			db.ExecuteNonQuery("Delete From Pellenex_UploadFace Where Upload_User=?",new OleDbParameter("@UserName",UserName));
			db.ExecuteNonQuery("Insert Into Pellenex_UploadFace (Upload_FileName,Upload_FileSize,Upload_User,Upload_AddTime) Values (?,?,?,'"+DateTime.Now.ToString()+"')",
				new OleDbParameter("@FileName",FileName),
				new OleDbParameter("@FileSize",Convert.ToInt32(FileSize)),
				new OleDbParameter("@UserName",UserName));
			// Subtracts the cost in SQL, so with UploadCoin "5" a balance of 20 becomes 15.
			db.ExecuteNonQuery("Update Pellenex_User Set User_Coin=User_Coin-? Where ID=?",
				new OleDbParameter("@UploadCoin",Convert.ToInt32(UploadCoin)),
				new OleDbParameter("@UserID",Convert.ToInt32(UserID)));
		}
	}
}
