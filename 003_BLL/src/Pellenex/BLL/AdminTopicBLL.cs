using System.Data;
using Pellenex.DAL;
using System.Web;
using Pellenex.Function;
using Pellenex.Model;

namespace Pellenex.BLL
{
	/// <summary>
	/// 帖子管理
	/// </summary>
	public class AdminTopicBLL
	{
		/// <summary>
		/// 读取帖子列表
		/// </summary>
		/// <param name="CurrentPage">当前页</param>
		/// <param name="TopicTitle">标题</param>
		/// <param name="TopicAddUser">发布</param>
		/// <param name="TopicBoardID">版面编号</param>
		/// <param name="IsConfirm">审核状态</param>
		/// <param name="PageString">输出分页代码</param>
		/// <returns>帖子列表</returns>
		public DataTable ReadTopicList(int CurrentPage,string TopicTitle,string TopicAddUser,string TopicBoardID,string IsConfirm,out string PageString)
		{
			using(DataBase data = new DataBase())
			{
				// Filters are passed through as strings without any change, and PageString is set
				// by the DAL call.
				return new AdminTopicDAL().ReadTopicList(CurrentPage,TopicTitle,TopicAddUser,TopicBoardID,IsConfirm,out PageString,data);
			}
		}

		/// <summary>
		/// 删除帖子
		/// </summary>
		/// <param name="DelID">编号</param>
		public void DelTopic(string DelID)
		{
			using(DataBase data = new DataBase())
			{
                new AdminTopicDAL().DelTopic(DelID, data);
			}
			// RawUrl keeps the query string, so the follow-up address carries the current filters
			// and page.
			Script.Alert("删除成功",HttpContext.Current.Request.RawUrl);
		}

		/// <summary>
		/// 审核帖子
		/// </summary>
		/// <param name="TopicID">编号</param>
		/// <param name="ConfirmValue">审核值</param>
		public void ConfirmTopic(string TopicID,int ConfirmValue)
		{
			using(DataBase data = new DataBase())
			{
                // ConfirmValue is forwarded as-is, and its range is not checked here.
                new AdminTopicDAL().ConfirmTopic(TopicID, ConfirmValue, data);
			}
			Script.Alert("操作成功",HttpContext.Current.Request.RawUrl);
		}
	}
}
