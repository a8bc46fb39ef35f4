/*
 * Builds HTML pager fragments as strings. GetPage, GetBoardPage and GetTopicPage share one
 * algorithm: ceiling-divide to get the page count, clamp the current page, then render a
 * first-page link, a window of numbered links with jumps one window back or forward, and a
 * last-page link. The board and topic versions add a jump-to-page box. GetFollowPage renders a
 * compact link list for one topic. No state is kept between calls, and each call returns a
 * complete fragment.
 */
using System;
using System.Text;

namespace Pellenex.Function 
{
	public sealed class PageLead
	{
		/// <summary>
		/// 显示分页导航
		/// </summary>
		/// <param name="QueryString">地址栏参数</param>
		/// <param name="Count">记录总数</param>
		/// <param name="PageSize">每页显示记录数</param>
		/// <param name="CurrentPage">当前页</param>
		/// <param name="SizePerPage">N</param>
		/// <param name="StylePath">模板路径</param>
		/// <returns>string</returns>
		public static string GetPage(string QueryString,int Count,int PageSize, int CurrentPage, int SizePerPage,string StylePath)
		{
			int i, PageCount;
			// Ceiling division: Count 25 with PageSize 10 gives 25 % 10 = 5, so 2 + 1 = 3 pages,
			// while Count 20 gives exactly 2. PageSize 0 throws DivideByZeroException.
			if (Count % PageSize == 0)
				PageCount = Convert.ToInt32(Count / PageSize);
			else
				PageCount = Convert.ToInt32(Count / PageSize) + 1;
			// A non-empty query string gets a trailing & so "Page=" can follow it. With an empty
			// one the links are just ?Page=n.
			if(QueryString.Trim() != string.Empty)
			{
				QueryString = QueryString + "&";
			}
			// Zero records still yield one page, so the pager shows 1/1. CurrentPage is clamped
			// only from above, so a value below 1 passes through.
			if (PageCount <= 0) PageCount = 1;
			if (CurrentPage > PageCount) CurrentPage = PageCount;

			StringBuilder PageString = new StringBuilder();
			PageString.Append("<table class=Pager_Table cellspacing=1 cellpadding=0><tr>");
			// The two leading cells show the total record count and the current/total pages.
			PageString.Append("<td class=Pager_ColorTD>" + Count.ToString() + "</td><td class=Pager_ColorTD>" + CurrentPage.ToString() + "/" + PageCount.ToString() + "</td>");
			PageString.Append("<td class=Pager_TD><a href=?" + QueryString + "Page=1><img src=" + StylePath + "/dot_left-01.gif alt=首页 border=0/></a></td>");

			// The sliding window applies only when there are more pages than SizePerPage.
			// Otherwise the else branch lists every page.
			if (PageCount > SizePerPage)
			{
				// The half-size is SizePerPage / 2 with integer division. With SizePerPage 10 and
				// 30 pages: current pages up to 5 take the head branch (links 1–10), 6–25 the
				// centred branch, and 26–30 the tail branch.
				if (CurrentPage > SizePerPage / 2)
				{
					// The tail branch pins the window to the last pages, so there is a back jump
					// but no forward jump. For example, current page 28 shows links 20–30 and
					// jumps back to 18.
					if (CurrentPage > PageCount - SizePerPage / 2)
					{
						PageString.Append("<td class=Pager_TD><a href=?" + QueryString + "Page=" + (CurrentPage - SizePerPage).ToString() + "><img src=" + StylePath + "/dot_left.gif alt=上10页 border=0/></a></td>");
						// Runs from PageCount - SizePerPage to PageCount inclusive, so it renders
						// SizePerPage + 1 links.
						for (i = PageCount - SizePerPage; i <= PageCount; i++)
						{
							// The current page is rendered as an href=# link with class Red_Link.
							// Every other number links to its own page.
							if (i == CurrentPage )
								PageString.Append("<td class=Pager_TD><a href=# class=Red_Link>" + i.ToString() + "</a></td>");
							else
								PageString.Append("<td class=Pager_TD><a href=?" + QueryString + "Page=" + i.ToString() + ">" + i.ToString() + "</a></td>");
						}
					}
					else
					{
						// In the centred branch, current page 12 gives links 7 through 17, a back
						// jump to 2 and a forward jump to 22, each a full SizePerPage away.
						PageString.Append("<td class=Pager_TD><a href=?" + QueryString + "Page=" + (CurrentPage - SizePerPage).ToString() + "><img src=" + StylePath + "/dot_left.gif alt=上10页 border=0/></a></td>");
						for (i = CurrentPage - SizePerPage / 2; i <= CurrentPage + SizePerPage / 2; i++)
						{
							if (i == CurrentPage)
								PageString.Append("<td class=Pager_TD><a href=# class=Red_Link>" + i.ToString() + "</a></td>");
							else
								PageString.Append("<td class=Pager_TD><a href=?" + QueryString + "Page=" + i.ToString() + ">" + i.ToString() + "</a></td>");
						}
						PageString.Append("<td class=Pager_TD><a href=?" + QueryString + "Page=" + (CurrentPage + SizePerPage).ToString() + "><img src=" + StylePath + "/dot_right.gif alt=下10页 border=0/></a></td>");
					}
				}
				else
				{
					// The head branch renders pages 1 through SizePerPage. The forward jump is
					// CurrentPage + SizePerPage, for example 3 + 10 = 13.
					for (i = 1; i <= SizePerPage; i++)
					{
						if (i == CurrentPage)
							PageString.Append("<td class=Pager_TD><a href=# class=Red_Link>" + i.ToString() + "</a></td>");
						else
							PageString.Append("<td class=Pager_TD><a href=?" + QueryString + "Page=" + i.ToString() + ">" + i.ToString() + "</a></td>");
					}
					PageString.Append("<td class=Pager_TD><a href=?" + QueryString + "Page=" + (CurrentPage + SizePerPage).ToString() + "><img src=" + StylePath + "/dot_right.gif alt=下10页 border=0/></a></td>");
				}
			}
			else
			{
				// With few pages, every page from 1 to PageCount is listed and no jump links are
				// added.
				for (i = 1; i <= PageCount; i++)
				{
					if (i == CurrentPage) 
						PageString.Append("<td class=Pager_TD><a href=# class=Red_Link>" + i.ToString() + "</a></td>");
					else
						PageString.Append("<td class=Pager_TD><a href=?" + QueryString + "Page=" + i.ToString() + ">" + i.ToString() + "</a></td>");
				}
			}
			// The last-page link points at PageCount even when there is only one page.
			PageString.Append("<td class=Pager_TD><a href=?" + QueryString + "Page=" + PageCount.ToString() + "><img src=" + StylePath + "/dot_right-01.gif alt=尾页 border=0/></a></td></tr></table>");
			return (PageString.ToString());
		}

		/// <summary>
		/// 显示版块分页导航
		/// </summary>
		/// <param name="BoardID">版块ID</param>
		/// <param name="Count">记录总数</param>
		/// <param name="PageSize">每页显示记录数</param>
		/// <param name="CurrentPage">当前页</param>
		/// <param name="SizePerPage">N</param>
		/// <param name="StylePath">模板路径</param>
		/// <returns>string</returns>
		public static string GetBoardPage(int BoardID, int Count, int PageSize, int CurrentPage, int SizePerPage,string StylePath)
		{
			// Same page count, clamping and window rules as GetPage; only the link targets and the
			// trailing jump box differ.
			int i, PageCount;
			if (Count % PageSize == 0)
				PageCount = Convert.ToInt32(Count / PageSize);
			else
				PageCount = Convert.ToInt32(Count / PageSize) + 1;
			if (PageCount <= 0) PageCount = 1;
			if (CurrentPage > PageCount) CurrentPage = PageCount;

			StringBuilder PageString = new StringBuilder();
			// The form holds the board URL in its action. The GO button reads that action and
			// appends &Page= plus the typed value, navigating through window.location instead of
			// submitting the form.
			PageString.Append("<table class=Pager_Table cellspacing=1 cellpadding=0><form name=PageForm action=Board.aspx?BoardID=" + BoardID + " method=post><tr>");
			PageString.Append("<td class=Pager_ColorTD>" + Count.ToString() + "</td><td class=Pager_ColorTD>" + CurrentPage.ToString() + "/" + PageCount.ToString() + "</td>");
			// Unlike GetPage and GetTopicPage, this first-page link passes no Page parameter.
			PageString.Append("<td class=Pager_TD><a href=Board.aspx?BoardID=" + BoardID + "><img src=" + StylePath + "/dot_left-01.gif alt=首页 border=0/></a></td>");

			if (PageCount > SizePerPage)
			{
				if (CurrentPage > SizePerPage / 2)
				{
					if (CurrentPage > PageCount - SizePerPage / 2)
					{
						PageString.Append("<td class=Pager_TD><a href=Board.aspx?BoardID=" + BoardID + "&Page=" + (CurrentPage - SizePerPage).ToString() + "><img src=" + StylePath + "/dot_left.gif alt=上10页 border=0/></a></td>");
						for (i = PageCount - SizePerPage; i <= PageCount; i++)
						{
							if (i == CurrentPage )
								PageString.Append("<td class=Pager_TD><a href=# class=Red_Link>" + i.ToString() + "</a></td>");
							else
								PageString.Append("<td class=Pager_TD><a href=Board.aspx?BoardID=" + BoardID + "&Page=" + i.ToString() + ">" + i.ToString() + "</a></td>");
						}
					}
					else
					{
						PageString.Append("<td class=Pager_TD><a href=Board.aspx?BoardID=" + BoardID + "&Page=" + (CurrentPage - SizePerPage).ToString() + "><img src=" + StylePath + "/dot_left.gif alt=上10页 border=0/></a></td>");
						for (i = CurrentPage - SizePerPage / 2; i <= CurrentPage + SizePerPage / 2; i++)
						{
							if (i == CurrentPage)
								PageString.Append("<td class=Pager_TD><a href=# class=Red_Link>" + i.ToString() + "</a></td>");
							else
								PageString.Append("<td class=Pager_TD><a href=Board.aspx?BoardID=" + BoardID + "&Page=" + i.ToString() + ">" + i.ToString() + "</a></td>");
						}
						PageString.Append("<td class=Pager_TD><a href=Board.aspx?BoardID=" + BoardID + "&Page=" + (CurrentPage + SizePerPage).ToString() + "><img src=" + StylePath + "/dot_right.gif alt=下10页 border=0/></a></td>");
					}
				}
				else
				{
					for (i = 1; i <= SizePerPage; i++)
					{
						if (i == CurrentPage)
							PageString.Append("<td class=Pager_TD><a href=# class=Red_Link>" + i.ToString() + "</a></td>");
						else
							PageString.Append("<td class=Pager_TD><a href=Board.aspx?BoardID=" + BoardID + "&Page=" + i.ToString() + ">" + i.ToString() + "</a></td>");
					}
					PageString.Append("<td class=Pager_TD><a href=Board.aspx?BoardID=" + BoardID + "&Page=" + (CurrentPage + SizePerPage).ToString() + "><img src=" + StylePath + "/dot_right.gif alt=下10页 border=0/></a></td>");
				}
			}
			else
			{
				for (i = 1; i <= PageCount; i++)
				{
					if (i == CurrentPage)
						PageString.Append("<td class=Pager_TD><a href=# class=Red_Link>" + i.ToString() + "</a></td>");
					else
						PageString.Append("<td class=Pager_TD><a href=Board.aspx?BoardID=" + BoardID + "&Page=" + i.ToString() + ">" + i.ToString() + "</a></td>");
				}
			}
			// The text input is named Page so the script can reach it as document.PageForm.Page.
			// The typed value is not checked here.
			PageString.Append("<td class=Pager_TD><a href=Board.aspx?BoardID=" + BoardID + "&Page=" + PageCount.ToString() + "><img src=" + StylePath + "/dot_right-01.gif alt=尾页 border=0/></a></td><td class=Pager_InputTD>&nbsp;<input type=text name=Page size=1 class=Pager_Input>&nbsp;<input type=button value=GO class=Pager_Input onclick=\"window.location.href=document.PageForm.action + '&Page=' + document.PageForm.Page.value\">&nbsp;</td></tr></form></table>");
			return (PageString.ToString());
		}

		/// <summary>
		/// 显示主题分页导航
		/// </summary>
		/// <param name="BoardID">版块ID</param>
		/// <param name="TopicID">主题ID</param>
		/// <param name="Count">记录总数</param>
		/// <param name="PageSize">每页显示记录数</param>
		/// <param name="CurrentPage">当前页</param>
		/// <param name="SizePerPage">N</param>
		/// <param name="StylePath">模板路径</param>
		/// <returns>string</returns>
		public static string GetTopicPage(int BoardID,int TopicID, int Count, int PageSize, int CurrentPage, int SizePerPage,string StylePath)
		{
			// Same algorithm as GetBoardPage, with TopicID added to every link and to the form
			// action.
			int i, PageCount;
			if (Count % PageSize == 0)
				PageCount = Convert.ToInt32(Count / PageSize);
			else
				PageCount = Convert.ToInt32(Count / PageSize) + 1;
			if (PageCount <= 0) PageCount = 1;
			if (CurrentPage > PageCount) CurrentPage = PageCount;

			StringBuilder PageString = new StringBuilder();
			PageString.Append("<table class=Pager_Table cellspacing=1 cellpadding=0><form name=PageForm action=Topic.aspx?BoardID=" + BoardID + "&TopicID=" + TopicID + " method=post><tr>");
			PageString.Append("<td class=Pager_ColorTD>" + Count.ToString() + "</td><td class=Pager_ColorTD>" + CurrentPage.ToString() + "/" + PageCount.ToString() + "</td>");
			PageString.Append("<td class=Pager_TD><a href=Topic.aspx?BoardID=" + BoardID + "&TopicID=" + TopicID + "&Page=1><img src=" + StylePath + "/dot_left-01.gif alt=首页 border=0/></a></td>");

			if (PageCount > SizePerPage)
			{
				if (CurrentPage > SizePerPage / 2)
				{
					if (CurrentPage > PageCount - SizePerPage / 2)
					{
						PageString.Append("<td class=Pager_TD><a href=Topic.aspx?BoardID=" + BoardID + "&TopicID=" + TopicID + "&Page=" + (CurrentPage - SizePerPage).ToString() + "><img src=" + StylePath + "/dot_left.gif alt=上10页 border=0/></a></td>");
						for (i = PageCount - SizePerPage; i <= PageCount; i++)
						{
							if (i == CurrentPage )
								PageString.Append("<td class=Pager_TD><a href=# class=Red_Link>" + i.ToString() + "</a></td>");
							else
								PageString.Append("<td class=Pager_TD><a href=Topic.aspx?BoardID=" + BoardID + "&TopicID=" + TopicID + "&Page=" + i.ToString() + ">" + i.ToString() + "</a></td>");
						}
					}
					else
					{
						PageString.Append("<td class=Pager_TD><a href=Topic.aspx?BoardID=" + BoardID + "&TopicID=" + TopicID + "&Page=" + (CurrentPage - SizePerPage).ToString() + "><img src=" + StylePath + "/dot_left.gif alt=上10页 border=0/></a></td>");
						for (i = CurrentPage - SizePerPage / 2; i <= CurrentPage + SizePerPage / 2; i++)
						{
							if (i == CurrentPage)
								PageString.Append("<td class=Pager_TD><a href=# class=Red_Link>" + i.ToString() + "</a></td>");
							else
								PageString.Append("<td class=Pager_TD><a href=Topic.aspx?BoardID=" + BoardID + "&TopicID=" + TopicID + "&Page=" + i.ToString() + ">" + i.ToString() + "</a></td>");
						}
						PageString.Append("<td class=Pager_TD><a href=Topic.aspx?BoardID=" + BoardID + "&TopicID=" + TopicID + "&Page=" + (CurrentPage + SizePerPage).ToString() + "><img src=" + StylePath + "/dot_right.gif alt=下10页 border=0/></a></td>");
					}
				}
				else
				{
					for (i = 1; i <= SizePerPage; i++)
					{
						if (i == CurrentPage)
							PageString.Append("<td class=Pager_TD><a href=# class=Red_Link>" + i.ToString() + "</a></td>");
						else
							PageString.Append("<td class=Pager_TD><a href=Topic.aspx?BoardID=" + BoardID + "&TopicID=" + TopicID + "&Page=" + i.ToString() + ">" + i.ToString() + "</a></td>");
					}
					PageString.Append("<td class=Pager_TD><a href=Topic.aspx?BoardID=" + BoardID + "&TopicID=" + TopicID + "&Page=" + (CurrentPage + SizePerPage).ToString() + "><img src=" + StylePath + "/dot_right.gif alt=下10页 border=0/></a></td>");
				}
			}
			else
			{
				for (i = 1; i <= PageCount; i++)
				{
					if (i == CurrentPage)
						PageString.Append("<td class=Pager_TD><a href=# class=Red_Link>" + i.ToString() + "</a></td>");
					else
						PageString.Append("<td class=Pager_TD><a href=Topic.aspx?BoardID=" + BoardID + "&TopicID=" + TopicID + "&Page=" + i.ToString() + ">" + i.ToString() + "</a></td>");
				}
			}
			PageString.Append("<td class=Pager_TD><a href=Topic.aspx?BoardID=" + BoardID + "&TopicID=" + TopicID + "&Page=" + PageCount.ToString() + "><img src=" + StylePath + "/dot_right-01.gif alt=尾页 border=0/></a></td><td class=Pager_InputTD>&nbsp;<input type=text name=Page size=1 class=Pager_Input>&nbsp;<input type=button value=GO class=Pager_Input onclick=\"window.location.href=document.PageForm.action + '&Page=' + document.PageForm.Page.value\">&nbsp;</td></tr></form></table>");
			return (PageString.ToString());
		}

		/// <summary>
		/// 显示回复分页导航
		/// </summary>
		/// <param name="BoardID">版块ID</param>
		/// <param name="TopicID">主题ID</param>
		/// <param name="Count">记录总数</param>
		/// <param name="PageSize">每页显示记录数</param>
		/// <param name="StylePath">模板路径</param>
		/// <returns>string</returns>
		public static string GetFollowPage(int BoardID, int TopicID, int Count, int PageSize,string StylePath)
		{
			// Returns an empty string when all records fit on one page, that is Count ≤ PageSize,
			// including Count 0.
			string PageString = string.Empty;
			if (Count > PageSize)
			{
				int PageCount;
				if (Count % PageSize == 0)
					PageCount = System.Convert.ToInt32(Count / PageSize);
				else
					PageCount = System.Convert.ToInt32(Count / PageSize) + 1;
				// Up to six pages are all listed. From seven on, only the first three and last
				// three are shown around "...": 10 pages give 1 2 3 ... 8 9 10, and exactly 7 give
				// 1 2 3 ... 5 6 7.
				if (PageCount < 7)
				{
					PageString = "[ <img src=" + StylePath + "/pic-02.gif> ";
					for (int i = 1; i <= PageCount; i++)
						PageString = PageString + "<a href=Topic.aspx?BoardID=" + BoardID + "&TopicID=" + TopicID + "&Page=" + i.ToString() + ">" + i.ToString() + "</a>&nbsp;";
					PageString = PageString + " ]";
				}
				else
				{
					PageString = "[ <img src=" + StylePath + "/pic-02.gif> ";
					for (int i = 1; i <= 3; i++)
						PageString = PageString + "<a href=Topic.aspx?BoardID=" + BoardID + "&TopicID=" + TopicID + "&Page=" + i.ToString() + ">" + i.ToString() + "</a>&nbsp;";
					PageString = PageString + "...";
					for (int i2 = PageCount - 2; i2 <= PageCount; i2++)
						PageString = PageString + "<a href=Topic.aspx?BoardID=" + BoardID + "&TopicID=" + TopicID + "&Page=" + i2.ToString() + ">" + i2.ToString() + "</a>&nbsp;";
					PageString = PageString + " ]";
				}
			}
			return (PageString);
		}		
	}
}
