/*
 * Lets a logged-in user post a topic to a board. Page_Load checks the user state, reads BoardID
 * and the query-string Action, and loads the board through TopicAddBLL.CheckBoard. A request with
 * no form Action shows the entry form. A post with Action Save copies the filtered form fields
 * into a TopicInfo and, for vote topics, a VoteInfo, then passes both to TopicAddBLL.AddTopic.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Pellenex.BLL; 
using Pellenex.Model ; 
using Pellenex.Function ; 
using Pellenex.Enum ; 


namespace Pellenex
{
	/// <summary>
	/// Topic_Add 的摘要说明。
	/// </summary>
	public class Topic_Add : System.Web.UI.Page
	{
			

		private void Page_Load(object sender, System.EventArgs e)
		{
			//检查用户状态
			Public.CheckState() ;

			int BoardID = 0 ;
			try
			{
				BoardID = Convert.ToInt32(Request["BoardID"]) ;
			}
			catch
			{
				Err.Deal("参数错误") ;
			}

			int Action = 0 ;	//0为新话题,1为编辑话题,2为修改投票话题

			if (Request.QueryString["Action"] != null) 
			{
				Action = Convert.ToInt32(Request.QueryString["Action"]) ;
			}

			BoardInfo  MyBoard = TopicAddBLL.CheckBoard(BoardID);

			if (Request.Form["Action"] == null) 
			{
				TopicAddBLL.Display(BoardID,Action);
			}
			else if (Request.Form["Action"] == "Save") 
			{
				TopicInfo  NewTopic = new TopicInfo();
				VoteInfo  NewVote = new VoteInfo();
				try
				{
					NewTopic.Title = Public.ReplaceBadWord(Filter.SafeCode(Request.Form["Topic_Title"].Trim()));
					NewTopic.Content = Public.ReplaceBadWord(Filter.HtmlCode(Request.Form["Topic_Content"].Trim()));
					NewTopic.Mode = Convert.ToInt32(Request.Form["Topic_Type"]);
					// Boards whose NeedConfirm is 1 take new topics as unconfirmed (IsConfirm 0);
					// any other value publishes them at once.
					if (MyBoard.NeedConfirm == 1) 
					{
						NewTopic.IsConfirm = 0;
					}
					else
					{
						NewTopic.IsConfirm = 1;
					}
					if (NewTopic.Mode == TopicMode.Vote && Request.Form["Vote_Content"].Trim() != string.Empty ) 
					{
						NewVote.Content = Public.ReplaceBadWord(Filter.SafeCode(Request.Form["Vote_Content"].Trim())) ;
						// Each line of the vote text becomes one option ending in a bar, and the
						// loop writes one zero count per option: "A\nB\nC" becomes "A|B|C|", which
						// splits into 4 parts, so i runs from 0 to 2 and Vote becomes "0|0|0|".
						NewVote.Content = NewVote.Content.Replace("\n","|") + "|" ;
						NewVote.BoardID = BoardID;
						NewVote.Type = Convert.ToInt32(Request.Form["Vote_Type"]);
						NewVote.Click = 0;
						NewVote.Vote = string.Empty ;
						for (int i = 0 ;i <=	(NewVote.Content.Split('|').Length - 2) ; i++)
						{
							NewVote.Vote = NewVote.Vote + "0|" ;
						}

					}

					if (NewTopic.Mode == TopicMode.Right) 
					{
						if (Request.Form["D2"] == null || Request.Form["D2"].Trim() == string.Empty) 
						{
							Script.Alert("请选择至少一个可查看用户组");
						}
						else
						{
							NewTopic.State = StrDeal.PrepareID(Request.Form["D2"]) ;
						}
					}

					if (NewTopic.Mode == TopicMode.Coin) 
					{
						NewTopic.Coin = Convert.ToInt32(Request.Form["Topic_Coin"]);
						// The buyer list starts with the poster's own ID, framed by bars.
						NewTopic.BuyUser = "|" + Pellenex.BLL.Session.ID + "|" ;
					}

					if (NewTopic.Mode == TopicMode.Color) 
					{
						NewTopic.TitleColor = Filter.SafeCode(Request.Form["Title_Color"]);
					}

					if (NewTopic.Mode == TopicMode.Reply) 
					{
						NewTopic.ReplyUser = "|" + Pellenex.BLL.Session.ID + "|" ;
					}

					NewTopic.BoardID = BoardID ;
					NewTopic.AddTime = System.DateTime.Now ;
					NewTopic.IP = Request.ServerVariables["REMOTE_ADDR"] ;

				}
				catch(System.Threading.ThreadAbortException)
				{
				}
				catch(Exception except)
				{
					Err.Deal(except.Message) ;
				}

				
				TopicAddBLL.AddTopic(NewTopic,NewVote) ;
			}
		}

	

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
