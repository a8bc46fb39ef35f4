/*
 * Loads the title and content of one Pellenex_Message row for the admin message view.
 */
namespace Pellenex.DAL
{
	using System.Data.OleDb;
	using Pellenex.Model;

	/// <summary>
	/// Summary description for AdminMsgViewDAL.
	/// </summary>
	public class AdminMsgViewDAL
	{
		public AdminMsgViewDAL()
		{
		}

		public MessageInfo ReadMsgInfo(int ID,DataBase db)
		{
			MessageInfo msg=new MessageInfo();
			string SqlQuery="Select Msg_Title,Msg_Content From Pellenex_Message Where ID="+ID.ToString();
			OleDbDataReader dr=db.ExecuteReader(SqlQuery);
			using(dr)
			{
				// Columns are read by position, so they must follow the Select list order. If no
				// row is found, the returned MessageInfo keeps its ID and text at their defaults.
				if(dr.Read())
				{
					msg.ID=ID;
					msg.Title=dr[0].ToString();
					msg.Content=dr[1].ToString();
				}
			}
			return msg;
		}
	}
}
