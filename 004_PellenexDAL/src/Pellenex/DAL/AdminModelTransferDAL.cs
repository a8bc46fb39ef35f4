/*
 * Moves page template rows of the Pellenex_Model table to and from ModelInfo objects. AddModel
 * writes one row from all of a model's fields, ReadModel loads one row back by ID, and
 * ReadModelList gives the ID and name pairs for choosing a model. Each method takes a DataBase
 * from the caller and builds its SQL as text, so string values go through SafeStr before being put
 * between quotes.
 */
namespace Pellenex.DAL
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using Pellenex.Model;

	/// <summary>
	/// Summary description for AdminModelTransferDAL.
	/// </summary>
	public class AdminModelTransferDAL
	{
		public AdminModelTransferDAL()
		{
		}

		/// <summary>
		/// The column list and the value list must stay in the same order, because a column added
		/// to one list and not the other shifts every later value into the wrong column. Each value
		/// is wrapped in single quotes, so all thirty columns are written as text. A null field
		/// ends up as an empty string, because concatenating null in C# adds nothing.
		/// </summary>
		public void AddModel(ModelInfo model,DataBase db)
		{
			string SqlQuery="Insert Into Pellenex_Model ";
			SqlQuery+="(Model_Name,Pellenex_Top,Pellenex_Foot,Pellenex_Index,Pellenex_Board,Pellenex_Topic,Pellenex_UserReg,";
			SqlQuery+="Pellenex_UserLogin,Pellenex_UserModify,Pellenex_BbsSearch,Pellenex_BbsSearchResult,Pellenex_BbsTopic,";
			SqlQuery+="Pellenex_BbsUser,Pellenex_UserMsgRead,Pellenex_UserMsg,Pellenex_UserMsgSend,Pellenex_ReplyEdit,Pellenex_TopicAdd,";
			SqlQuery+="Pellenex_TopicEdit,Pellenex_UserFavorite,Pellenex_UserInfo,Pellenex_UserOnline,Pellenex_UserTopic,";
			SqlQuery+="Pellenex_UserFriend,Pellenex_UserProtocol,Pellenex_Err,Pellenex_Reply,Pellenex_BoardManage,Pellenex_BoardLog,Pellenex_BoardConfirm) Values (";
			SqlQuery+="'"+SafeStr(model.Name)+"','"+SafeStr(model.Top)+"','"+SafeStr(model.Foot)+"','"+SafeStr(model.Index)+"','"+SafeStr(model.Board)+"','"+SafeStr(model.Topic);
			SqlQuery+="','"+SafeStr(model.UserReg)+"','"+SafeStr(model.UserLogin)+"','"+SafeStr(model.UserModify)+"','"+SafeStr(model.BbsSearch)+"','"+SafeStr(model.BbsSearchResult)+"','"+SafeStr(model.BbsTopic);
			SqlQuery+="','"+SafeStr(model.BbsUser)+"','"+SafeStr(model.UserMsgRead)+"','"+SafeStr(model.UserMsg)+"','"+SafeStr(model.UserMsgSend)+"','"+SafeStr(model.ReplyEdit)+"','"+SafeStr(model.TopicAdd);
			SqlQuery+="','"+SafeStr(model.TopicEdit)+"','"+SafeStr(model.UserFavorite)+"','"+SafeStr(model.UserInfo)+"','"+SafeStr(model.UserOnline)+"','"+SafeStr(model.UserTopic);
			SqlQuery+="','"+SafeStr(model.UserFriend)+"','"+SafeStr(model.UserProtocol)+"','"+SafeStr(model.Err)+"','"+SafeStr(model.Reply)+"','"+SafeStr(model.BoardManage)+"','"+SafeStr(model.BoardLog)+"','"+SafeStr(model.BoardConfirm)+"')";
			db.ExecuteNonQuery(SqlQuery);
		}

		/// <summary>
		/// Only the first matching row is read. If no row has this ID, the returned ModelInfo keeps
		/// its default field values and is not null. Columns are read by name, so their order in
		/// the table does not matter here, and a DBNull column becomes an empty string through
		/// ToString.
		/// </summary>
		public ModelInfo ReadModel(int ID,DataBase db)
		{
			ModelInfo model=new ModelInfo();
			string SqlQuery="Select * From Pellenex_Model Where ID="+ID;
			OleDbDataReader dr=db.ExecuteReader(SqlQuery);
			using(dr)
			{
				if(dr.Read())
				{
					model.Name=dr["Model_Name"].ToString();
					model.Top=dr["Pellenex_Top"].ToString();
					model.Foot=dr["Pellenex_Foot"].ToString();
					model.Index=dr["Pellenex_Index"].ToString();
					model.Board=dr["Pellenex_Board"].ToString();
					model.Topic=dr["Pellenex_Topic"].ToString();
					model.UserReg=dr["Pellenex_UserReg"].ToString();
					model.UserLogin=dr["Pellenex_UserLogin"].ToString();
					model.UserModify=dr["Pellenex_UserModify"].ToString();
					model.BbsSearch=dr["Pellenex_BbsSearch"].ToString();
					model.BbsSearchResult=dr["Pellenex_BbsSearchResult"].ToString();
					model.BbsTopic=dr["Pellenex_BbsTopic"].ToString();
					model.BbsUser=dr["Pellenex_BbsUser"].ToString();
					model.UserMsgRead=dr["Pellenex_UserMsgRead"].ToString();
					model.UserMsg=dr["Pellenex_UserMsg"].ToString();
					model.UserMsgSend=dr["Pellenex_UserMsgSend"].ToString();
					model.ReplyEdit=dr["Pellenex_ReplyEdit"].ToString();
					model.TopicAdd=dr["Pellenex_TopicAdd"].ToString();
					model.TopicEdit=dr["Pellenex_TopicEdit"].ToString();
					model.UserFavorite=dr["Pellenex_UserFavorite"].ToString();
					model.UserInfo=dr["Pellenex_UserInfo"].ToString();
					model.UserOnline=dr["Pellenex_UserOnline"].ToString();
					model.UserTopic=dr["Pellenex_UserTopic"].ToString();
					model.UserFriend=dr["Pellenex_UserFriend"].ToString();
					model.UserProtocol=dr["Pellenex_UserProtocol"].ToString();
					model.Err=dr["Pellenex_Err"].ToString();
					model.Reply=dr["Pellenex_Reply"].ToString();
					model.BoardManage=dr["Pellenex_BoardManage"].ToString();
					model.BoardLog=dr["Pellenex_BoardLog"].ToString();
					model.BoardConfirm = dr["Pellenex_BoardConfirm"].ToString();
				}
			}
			return model;
		}

		public DataTable ReadModelList(DataBase db)
		{
			// Lists every model, lowest ID first, with only the two columns a picker needs.
			string SqlQuery="Select ID,Model_Name From Pellenex_Model Order By ID";
			return db.ExecuteDataTable(SqlQuery);
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
		/// O'Neil becomes O''Neil; null is returned as null.
		/// </summary>
		private static string SafeStr(string Value)
		{
			if(Value==null)
				return null;
			return Value.Replace("'","''");
		}
	}
}
