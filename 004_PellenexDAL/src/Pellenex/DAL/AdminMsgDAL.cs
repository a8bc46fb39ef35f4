/*
 * Serves the admin message pages: ReadMsgList returns one page of message summaries from
 * Pellenex_Message along with the pager's page text, and the two delete methods remove chosen
 * messages or system messages.
 */
namespace Pellenex.DAL
{
	using System.Text;
	using System.Data;
	using System.Data.OleDb;
	using Pellenex.Model;

	/// <summary>
	/// Summary description for AdminMsgDAL.
	/// </summary>
	public class AdminMsgDAL
	{
		public AdminMsgDAL()
		{
		}

		/// <summary>
		/// Newest messages come first, twenty per page, and both the table and PageString come from
		/// the same configured Pager.
		/// </summary>
		public DataTable ReadMsgList(int CurrentPage,out string PageString,DataBase db)
		{
			DataTable dt=new DataTable();
			PagerClass Pager=new PagerClass();
			Pager.TableName="Pellenex_Message";
			Pager.Fields="ID,Msg_From,Msg_To,Msg_Title,Msg_Read,Msg_AddTime";
			Pager.OrderField="ID";
			Pager.OrderType="Desc";
			Pager.PageSize=20;
			Pager.CurrentPage=CurrentPage;
			Pager.SizePerPage=20;
			Pager.StylePath="css";
			Pager.Condition="None";
			dt=Pager.ExecuteDataTable(db);
			PageString=Pager.GetPage(db);
			return dt;
		}

		/// <summary>
		/// DelID is a comma list of IDs that SafeIDList cuts down to digits, commas and minus
		/// signs, so "3, 7;x" becomes "3,7".
		/// </summary>
		public void DelMsg(string DelID,DataBase db)
		{
			string SqlQuery="Delete From Pellenex_Message Where ID In ("+SafeIDList(DelID)+")";			
			db.ExecuteNonQuery(SqlQuery);
		}

		public void DelSysMsg(DataBase db)
		{
			// Removes every message whose Msg_Type is 1, whoever sent or read it.
			string SqlQuery="Delete From Pellenex_Message Where Msg_Type=1";
			db.ExecuteNonQuery(SqlQuery);
		}

		private static string SafeIDList(string Value)
		{
			if(Value==null)
				return null;
			StringBuilder sb=new StringBuilder();
			foreach(char ch in Value)
			{
				if((ch>='0' && ch<='9') || ch==',' || ch=='-')
					sb.Append(ch);
			}
			return sb.ToString();
		}
	}
}
