/*
 * Tracks a user's daily upload count and records attachment uploads. ReadUserUploadState loads the
 * count and the last upload time, and zeroes both in the database when the stored day differs from
 * today. UpdateUploadData inserts an upload row, finds that row's ID by its file name and raises
 * the count.
 */
using System;
using System.Web;
using System.Data.OleDb;
using Pellenex.Function;
using Pellenex.DAL;

namespace Pellenex.DAL
{
	public class FileUploadDAL
	{
		/// <summary>
		/// Returns true only when a user row was found; otherwise the ref arguments keep the
		/// caller's values.
		/// </summary>
		public static bool ReadUserUploadState(ref Int32 UserUploadNum,ref DateTime UserUploadTime,string UserID,DataBase db)
		{
			bool IfAgainUpload=false;
			using (OleDbDataReader dr=db.ExecuteReader("Select User_UploadNum,User_UploadTime From Pellenex_User Where ID=?",new OleDbParameter("@UserID",Convert.ToInt32(UserID))))
			{
				if(dr.Read())
				{
					IfAgainUpload=true;
					UserUploadNum=dr.GetInt32(0);
					UserUploadTime=dr.GetDateTime(1);
				}
			}
			// Only the day of the month is compared, so a stored 5 March and a current 5 April
			// count as the same day and nothing is reset. With no user row, the caller's passed-in
			// time is the one compared.
			if(UserUploadTime.Day !=System.DateTime.Now.Day)
			{
				UserUploadNum=0;
				db.ExecuteNonQuery("Update Pellenex_User Set User_UploadNum=0,User_UploadTime='"+ System.DateTime.Now.ToString() +"' Where ID=?",new OleDbParameter("@UserID",Convert.ToInt32(UserID)));
			}
			return IfAgainUpload;
		}

		public static int UpdateUploadData(string BoardID,string TopicID,string ReplyID,string FileName,string FileSize,string Action,string UploadType,string UserID,string UserName,DataBase db)
		{
			int InsertID=0;
			db.ExecuteNonQuery("Insert Into Pellenex_Upload (Upload_BoardID,Upload_TopicID,Upload_ReplyID,Upload_FileName,Upload_FileSize,Upload_User,Upload_Action,Upload_Type,Upload_AddTime) Values (?,?,?,?,?,?,?,?,'"+DateTime.Now.ToString()+"')",
				new OleDbParameter("@BoardID",Convert.ToInt32(BoardID)),
				new OleDbParameter("@TopicID",Convert.ToInt32(TopicID)),
				new OleDbParameter("@ReplyID",Convert.ToInt32(ReplyID)),
				new OleDbParameter("@FileName",FileName),
				new OleDbParameter("@FileSize",Convert.ToInt32(FileSize)),
				new OleDbParameter("@UserName",UserName),
				new OleDbParameter("@Action",Action),
				new OleDbParameter("@UploadType",UploadType));

			// The new row's ID is found by matching the file name just inserted; InsertID stays 0
			// when the scalar is DBNull.
			object obj=db.ExecuteScalar("Select ID From Pellenex_Upload Where Upload_FileName=?",new OleDbParameter("@FileName",FileName));
			if(obj!=System.DBNull.Value)
			{
				InsertID=Convert.ToInt32(obj);
			}

			// Raises the daily counter that ReadUserUploadState sets back to zero on a new day.
			db.ExecuteNonQuery("Update Pellenex_User Set User_UploadNum=User_UploadNum+1 Where ID=?",new OleDbParameter("@UserID",Convert.ToInt32(UserID)));
			return InsertID;
		}
	}
}
