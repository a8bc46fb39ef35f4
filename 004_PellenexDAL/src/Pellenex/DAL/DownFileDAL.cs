/*
 * Looks up the stored file name of an upload by board ID and file ID, and returns an empty string
 * when the query yields null or DBNull.
 */
using System;
using System.Web;
using System.Data.OleDb;
using Pellenex.DAL;

namespace Pellenex.DAL
{
	public sealed class DownFileDAL
	{
		public static  string DownLoad(int BoardID,int FileID)
		{
			using(DataBase DB=new DataBase())
			{
				string FilePath=string.Empty;
				object obj=DB.ExecuteScalar("Select Upload_FileName From Pellenex_Upload Where Upload_BoardID="+ BoardID +" And ID="+ FileID +"");
				if(obj!=System.DBNull.Value && obj!=null)
				{
					FilePath=obj.ToString();
				}
				return FilePath;
			}
		}
	}
}
