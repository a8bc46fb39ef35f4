/*
 * Lists topics for administration with filters and paging, soft-deletes topics while keeping user,
 * board and forum counters in step, and sets the confirm flag on topics. Before filter values are
 * placed in SQL, text is quote-escaped with SafeStr, and ID lists are reduced to digits, commas
 * and minus signs with SafeIDList.
 */
namespace Pellenex.DAL
{
	using System;
	using System.Text;
	using System.Data;
	using System.Data.OleDb;
	using Pellenex.Model;
    using Pellenex.Function;

	/// <summary>
	/// Summary description for AdminTopicDAL.
	/// </summary>
	public class AdminTopicDAL
	{
		public AdminTopicDAL()
		{
		}

		/// <summary>
		/// Builds a PagerClass query over undeleted topics, highest ID first, 20 per page. Each
		/// non-blank filter adds one condition, and PageString receives the text returned by
		/// Pager.GetPage.
		/// </summary>
		public DataTable ReadTopicList(int CurrentPage,string TopicTitle,string TopicAddUser,string TopicBoardID,string IsConfirm,out string PageString,DataBase db)
		{
			DataTable dt=new DataTable();
			PagerClass Pager=new PagerClass();
			Pager.TableName="Pellenex_Topic";
            Pager.Fields = "ID,Topic_BoardID,Topic_Title,Topic_AddUser,Topic_AddTime,Topic_IsConfirm";
			Pager.OrderField="ID";
			Pager.OrderType="Desc";
			Pager.PageSize=20;
			Pager.CurrentPage=CurrentPage;
			Pager.SizePerPage=20;
			Pager.StylePath="css";
			Pager.Condition="Where 1=1";
			if(TopicTitle.Trim()!=string.Empty)
			{
				Pager.Condition+=" And Topic_Title Like '%"+SafeStr(TopicTitle)+"%'";
			}
			if(TopicAddUser.Trim()!=string.Empty)
			{
				Pager.Condition+=" And Topic_AddUser Like '%"+SafeStr(TopicAddUser)+"%'";
			}
			if(TopicBoardID.Trim()!=string.Empty)
			{
				Pager.Condition+=" And Topic_BoardID="+SafeIDList(TopicBoardID);
			}
            // An IsConfirm value of "-1" means no filter on the confirm flag.
            if (IsConfirm.Trim() != "-1")
            {
                Pager.Condition += " And Topic_IsConfirm=" + SafeIDList(IsConfirm);
            }
			Pager.Condition+=" And Topic_IsDel=0";
            // QueryString carries the raw filter values, so page links repeat the same search.
            Pager.QueryString = "Topic_Title="+TopicTitle+"&Topic_AddUser="+TopicAddUser+"&Topic_BoardID="+TopicBoardID+"&Topic_IsConfirm=" + IsConfirm;
            dt = Pager.ExecuteDataTable(db);
			PageString=Pager.GetPage(db);
			return dt;
		}

		/// <summary>
		/// For each ID, the method counts the topic, raises the author's User_TopicDel, marks the
		/// topic's replies deleted, and lowers topic and reply totals on the topic's board and the
		/// boards in its path. Afterwards all listed topics are flagged deleted and the forum
		/// totals are reduced.
		/// </summary>
		public void DelTopic(string DelID,DataBase db)
		{
			int TopicCount=0;
			int ReplyCount=0;
			DelID=SafeIDList(DelID);
			try
			{
				string[] strArr=DelID.Split(',');
				foreach(string sArr in strArr)
				{
					// The topic is counted before the lookup, so an ID with no topic row still
					// lowers Total_Topic.
					TopicCount++;
					TopicInfo TI=new TopicInfo();
					OleDbDataReader dr=db.ExecuteReader("Select Topic_Reply,Topic_AddUserID,Topic_Table From Pellenex_Topic Where ID="+sArr);
					using(dr)
					{
						if(dr.Read())
						{
							TI.Reply=dr.GetInt32(0);
							TI.AddUserID=dr.GetInt32(1);
							TI.Table=dr.GetInt32(2);
						}
					}
					ReplyCount+=TI.Reply;
					db.ExecuteNonQuery("Update Pellenex_User Set User_TopicDel=User_TopicDel+1 Where ID="+TI.AddUserID);
					db.ExecuteNonQuery("Update Pellenex_Reply"+TI.Table+" Set Reply_IsDel=1 Where Reply_TopicID="+sArr);
					string BoardID=db.ExecuteScalar("Select Topic_BoardID From Pellenex_Topic Where ID="+sArr).ToString();
					db.ExecuteNonQuery("Update Pellenex_Board Set Board_TopicCount=Board_TopicCount-1 Where ID="+BoardID);
					string[] bArr=StrDeal.MakeID(db.ExecuteScalar("Select Board_FatherPath From Pellenex_Board Where ID="+BoardID).ToString()+BoardID+"|").Split(',');
					foreach(string b in bArr)
					{
						db.ExecuteNonQuery("Update Pellenex_Board Set Board_TotalTopic=Board_TotalTopic-1,Board_TotalReply=Board_TotalReply-"+TI.Reply+" Where ID="+b);
					}
				}
			}
			catch
			{
			}

			// An exception anywhere in the loop ends it silently; this flag update and the config
			// totals below still run with the counts gathered up to that point.
			db.ExecuteNonQuery("Update Pellenex_Topic Set Topic_IsDel=1 Where ID In ("+DelID+")");

			db.ExecuteNonQuery("Update Pellenex_Config Set Total_Topic=Total_Topic-"+TopicCount+",Total_Reply=Total_Reply-"+ReplyCount);
			PublicDAL.Refresh_Cache(db);
		}

        public void ConfirmTopic(string TopicID, int ConfirmValue, DataBase db)
        {
            db.ExecuteNonQuery("Update Pellenex_Topic Set Topic_IsConfirm=" + ConfirmValue + " Where ID In (" + SafeIDList(TopicID) + ")");
        }

		private static string SafeStr(string Value)
		{
			if(Value==null)
				return null;
			return Value.Replace("'","''");
		}

		/// <summary>
		/// Keeps only digits, commas and minus signs, e.g. "3, 7;x" becomes "3,7"; input containing
		/// none of them yields an empty string.
		/// </summary>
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
