/*
 * Edits and moderates one topic, with the task chosen by the Action query value. Page_Load checks
 * the user state, reads the board, topic and page numbers into a TopicInfo, and calls one handler
 * per action; an unknown or missing Action goes to Err.Deal. Each handler first asks
 * TopicEditBLL.CheckEditRight, passing the Topic by ref, whether the needed Power is held.
 * Handlers that take input show a form through TopicEditBLL.Display when no form Action is posted
 * and apply the change on a posted Save. The others call the matching TopicEditBLL method at once.
 * Every handler passes CurrentPage along.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Pellenex.BLL ; 
using Pellenex.Model ; 
using Pellenex.Function ;
using Pellenex.Enum ; 


namespace Pellenex
{
	/// <summary>
	/// Topic_Edit 的摘要说明。
	/// </summary>
	public class Topic_Edit : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			//检查用户状态
			Public.CheckState() ;

			string Action = string.Empty ;
			int CurrentPage = 1 ;

			TopicInfo Topic = new TopicInfo() ;

			try
			{
				Action = Request.QueryString["Action"]  ;
				Topic.BoardID = Convert.ToInt32(Request.QueryString["BoardID"]) ;
				Topic.ID = Convert.ToInt32(Request.QueryString["TopicID"]) ;
				// A missing Page gives 0 from Convert.ToInt32, and the check below turns that into
				// page 1.
				CurrentPage = Convert.ToInt32(Request.QueryString["Page"]) ;
			}
			catch
			{
				Err.Deal("参数错误") ;
			}
			if (CurrentPage.ToString() == string.Empty || CurrentPage < 0 || CurrentPage == 0 ) 
			{
				CurrentPage = 1 ;
			}

			// Action is null when absent; a null string matches no case and falls to default.
			switch (Action)
			{
				case "Edit" :	//编辑
					EditTopic(Topic,CurrentPage) ;
					break ;

				case "Del" :	//删除
					DelTopic(Topic,CurrentPage) ;
					break ;

				case "Good" :	//精华文章
					GoodTopic(Topic,CurrentPage) ;
					break ;

				case "DelGood" :	//解除精华文章
					DelGoodTopic(Topic,CurrentPage) ;
					break ;

				case "Move" :	//移动文章
					MoveTopic(Topic,CurrentPage) ;
					break ;

				case "MainTop" :	//全局置顶
					MainTopTopic(Topic,CurrentPage) ;
					break ;

				case "Top" :	//版面置顶
					TopTopic(Topic,CurrentPage) ;
					break ;

				case "DelTop" :	//解除置顶
					DelTopTopic(Topic,CurrentPage) ;
					break ;

				case "Lock" :	//锁定帖子或投票
					LockTopic(Topic,CurrentPage) ;
					break ;

				case "DelLock" :	//解除锁定
					DelLockTopic(Topic,CurrentPage) ;
					break ;

				case "Hide" :	//设置文章为隐藏
					HideTopic(Topic,CurrentPage) ;
					break ;

				case "DelHide" ://解除文章为隐藏
					DelHideTopic(Topic,CurrentPage) ;
					break ;

				default :
					Err.Deal("参数错误") ;
					break ;
			}
		
		}

		private void EditTopic(TopicInfo Topic,int CurrentPage)
		{
			// This overload takes two powers, one for any topic and one for the user's own topics,
			// plus the action name. Because Topic goes by ref, the call can return a different
			// TopicInfo, and fields read below, such as VoteNum, come from that object.
			if (TopicEditBLL.CheckEditRight(ref Topic,Power.EditTopic,Power.EditSelfTopic,"Edit") == false) 
			{
				Script.Alert("没有权限") ;
			}
			// No posted Action means a first visit, so the form is shown; only the exact value
			// Save applies changes, and any other value is an error.
			if (Request.Form["Action"] == null) 
			{
				TopicEditBLL.Display (Topic,"Edit",CurrentPage);
			}
			else if (Request.Form["Action"].Equals("Save")) 
			{
				VoteInfo NewVote = new VoteInfo();
				Topic.Title = Public.ReplaceBadWord(Filter.SafeCode(Request.Form["Topic_Title"]));
				Topic.Content = Public.ReplaceBadWord(Filter.HtmlCode(Request.Form["Topic_Content"]));
				// The posted state is stored first; for permission-restricted topics it is
				// replaced below by the selected group IDs.
				Topic.State = Filter.SafeCode(Request.Form["Topic_State"].Trim());
				Topic.Mode = Convert.ToInt32(Request.Form["Topic_Type"]);
				if (Topic.Mode == TopicMode.Vote) 
				{
					// The vote takes the topic's VoteNum as its ID. The option text is rebuilt
					// with one zero count per line, so "A\nB" gives "A|B|" and Vote gets "0|0|".
					NewVote.ID = Topic.VoteNum;
					NewVote.Type = Convert.ToInt32(Request.Form["Vote_Type"]) ;
					NewVote.Content = Public.ReplaceBadWord(Filter.SafeCode(Request.Form["Vote_Content"].Trim())) ;
					NewVote.Content = NewVote.Content.Replace("\n","|") + "|" ;
					if (NewVote.Content.Trim() != string.Empty) 
					{
						for (int i = 0 ;i <=	(NewVote.Content.Split('|').Length - 2) ; i++)
						{
							NewVote.Vote = NewVote.Vote + "0|" ;
						}
					}
				}

				if (Topic.Mode == TopicMode.Right) 
				{
					if (Request.Form["D2"] != null && Request.Form["D2"].Trim() != string.Empty) 
					{
						Topic.State = StrDeal.PrepareID(Request.Form["D2"]);
					}
					else
					{
						// If no group is chosen, the state is emptied rather than keeping the
						// Topic_State value set above.
						Topic.State = string.Empty ;
					}

				}
				if (Topic.Mode == TopicMode.Color) 
				{
					Topic.TitleColor = Filter.SafeCode(Request.Form["Title_Color"]);
				}
				if (Topic.Mode == TopicMode.Coin) 
				{
					Topic.Coin = Convert.ToInt32(Request.Form["Topic_Coin"]);
				}
				TopicEditBLL.EditTopic(Topic,NewVote,CurrentPage);
				
			}
			else
			{
				Err.Deal("参数错误") ;
			}
		}
		private void DelTopic(TopicInfo Topic,int CurrentPage)
		{
			if (TopicEditBLL.CheckEditRight(ref Topic,Power.DelTopic,Power.DelSelfTopic,"Del") == false) 
			{
				Script.Alert("没有权限") ;
			}
			if (Request.Form["Action"] == null) 
			{
				TopicEditBLL.Display (Topic,"Del",CurrentPage);
			}
			else if (Request.Form["Action"].Equals("Save")) 
			{
				int DelCoin = 0 ;
				int DelPoint = 0 ;
				bool IsMsg = false ;
				// A ticked checkbox posts the value ON. Ticking NoDelCoin or NoDelPoint keeps that
				// penalty at 0 instead of reading the amount field.
				if (Request.Form["IsMsg"] == "ON") 
				{
					IsMsg = true ;
				}
				try
				{
					if (Request.Form["NoDelCoin"] != "ON") 
					{
						DelCoin = Convert.ToInt32(Request.Form["Topic_DelCoin"]) ;
					}
					if (Request.Form["NoDelPoint"] != "ON") 
					{
						DelPoint = Convert.ToInt32(Request.Form["Topic_DelPoint"]) ;
					}
				}
				catch
				{
					Err.Deal("参数错误") ;
				}
				string DelReason = Filter.SafeCode(Request.Form["DelReason"]) ;
				// A false IsMsg is passed along when the message box was not ticked.
				TopicEditBLL.DelTopic (Topic,CurrentPage,DelCoin,DelPoint,DelReason,IsMsg);
			}
			else
			{
				Err.Deal("参数错误") ;
			}
		}
		private void GoodTopic(TopicInfo Topic,int CurrentPage)
		{
			//管理权限判断
			if (TopicEditBLL.CheckEditRight(ref Topic,Power.GoodTopic) == false) 
			{
				Script.Alert("没有权限") ;
			}
			if (Request.Form["Action"] == null) 
			{
				TopicEditBLL.Display (Topic,"Good",CurrentPage);
			}
			else if (Request.Form["Action"].Equals("Save")) 
			{
				int GoodCoin = 0 ;
				int GoodPoint = 0 ;
				bool IsMsg = false ;
				if (Request.Form["IsMsg"] == "ON") 
				{
					IsMsg = true ;
				}
				// As with deletion, a ticked NoGoodCoin or NoGoodPoint keeps that reward at 0.
				if (Request.Form["NoGoodCoin"] != "ON") 
				{
					GoodCoin = Convert.ToInt32(Request.Form["Topic_GoodCoin"]) ;
				}
				if (Request.Form["NoGoodPoint"] != "ON") 
				{
					GoodPoint = Convert.ToInt32(Request.Form["Topic_GoodPoint"]) ;
				}
				string GoodReason = Filter.SafeCode(Request.Form["GoodReason"]) ;
				TopicEditBLL.GoodTopic (Topic,CurrentPage,GoodCoin,GoodPoint,GoodReason,IsMsg);
			}
			else
			{
				Err.Deal("参数错误") ;
			}
		}
		private void DelGoodTopic(TopicInfo Topic,int CurrentPage)
		{
			//管理权限判断
			if (TopicEditBLL.CheckEditRight(ref Topic,Power.DelGoodTopic) == false) 
			{
				Script.Alert("没有权限") ;
			}
			// Removing the good mark takes no input, so it runs straight after the rights check
			// with no form step.
			TopicEditBLL.DelGoodTopic(Topic,CurrentPage);
		}
		private void MoveTopic(TopicInfo Topic,int CurrentPage)
		{
			//管理权限判断
			if (TopicEditBLL.CheckEditRight(ref Topic,Power.MoveTopic) == false) 
			{
				Script.Alert("没有权限") ;
			}
			if (Request.Form["Action"] == null) 
			{
				TopicEditBLL.Display (Topic,"Move",CurrentPage);
			}
			else if (Request.Form["Action"].Equals("Save")) 
			{
				int Move_Board = 0 ;
				string MoveReason = string.Empty;
				try
				{
					// Move_Board is the number of the target board; non-numeric text goes to
					// Err.Deal.
					Move_Board = Convert.ToInt32(Request.Form["Move_Board"]) ;
					MoveReason = Filter.SafeCode(Request.Form["MoveReason"]) ;
				}
				catch
				{
					Err.Deal("参数错误") ;
				}
				
				bool IsMsg = false ;
				if (Request.Form["IsMsg"] == "ON") 
				{
					IsMsg = true ;
				}
				TopicEditBLL.MoveTopic (Topic,CurrentPage,Move_Board,MoveReason,IsMsg);
			}
			else
			{
				Err.Deal("参数错误") ;
			}
		}
		private void MainTopTopic(TopicInfo Topic,int CurrentPage)
		{
			//管理权限判断
			if (TopicEditBLL.CheckEditRight(ref Topic,Power.MainTopTopic)== false) 
			{
				Script.Alert("没有权限") ;
			}
			// Pinning across the forum, pinning on the board and unpinning, like locking and
			// hiding below, each need only their own Power and run without a form.
			TopicEditBLL.MainTopTopic (Topic,CurrentPage);
		}
		private void TopTopic(TopicInfo Topic,int CurrentPage)
		{
			//管理权限判断
			if (TopicEditBLL.CheckEditRight(ref Topic,Power.TopTopic) == false) 
			{
				Script.Alert("没有权限") ;
			}
			TopicEditBLL.TopTopic (Topic,CurrentPage);
		}
		private void DelTopTopic(TopicInfo Topic,int CurrentPage)
		{
			//管理权限判断
			if (TopicEditBLL.CheckEditRight(ref Topic,Power.DelTopTopic) == false) 
			{
				Script.Alert("没有权限") ;
			}
			TopicEditBLL.DelTopTopic (Topic,CurrentPage);
		}
		private void LockTopic(TopicInfo Topic,int CurrentPage)
		{
			//管理权限判断
			if (TopicEditBLL.CheckEditRight(ref Topic,Power.LockTopic) == false) 
			{
				Script.Alert("没有权限") ;
			}
			TopicEditBLL.LockTopic (Topic,CurrentPage);
		}
		private void DelLockTopic(TopicInfo Topic,int CurrentPage)
		{
			//管理权限判断
			if (TopicEditBLL.CheckEditRight(ref Topic,Power.DelLockTopic) == false) 
			{
				Script.Alert("没有权限") ;
			}
			TopicEditBLL.DelLockTopic (Topic,CurrentPage);
		}
		private void HideTopic(TopicInfo Topic,int CurrentPage)
		{
			//管理权限判断
			if (TopicEditBLL.CheckEditRight(ref Topic,Power.HideTopic) == false) 
			{
				Script.Alert("没有权限") ;
			}
			TopicEditBLL.HideTopic (Topic,CurrentPage);
		}
		private void DelHideTopic(TopicInfo Topic,int CurrentPage)
		{
			//管理权限判断
			if (TopicEditBLL.CheckEditRight(ref Topic,Power.DelHideTopic) == false) 
			{
				Script.Alert("没有权限") ;
			}
			TopicEditBLL.DelHideTopic (Topic,CurrentPage);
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
