/*
 * Wraps AdminMsgDAL for the announcement admin page. Each method opens its own DataBase, hands it
 * to one DAL call, and lets the using block dispose it before the result is returned or the alert
 * runs.
 */
using Pellenex.DAL;
using System.Data;
using Pellenex.Function;

namespace Pellenex.BLL
{
	/// <summary>
	/// 系统公告列表
	/// </summary>
	public class AdminMsgBLL
	{
		/// <summary>
		/// 读取公告列表
		/// </summary>
		/// <param name="CurrentPage">当前页</param>
		/// <param name="PageString">输出分页信息</param>
		/// <returns>公告列表</returns>
		public DataTable ReadMsgList(int CurrentPage,out string PageString)
		{
			DataTable dt = new DataTable();
			using(DataBase data = new DataBase())
			{
				// The paging markup reaches the caller only through the out parameter that the DAL
				// call sets.
				dt = new AdminMsgDAL().ReadMsgList(CurrentPage,out PageString,data);
			}
			return dt;
		}

		/// <summary>
		/// 删除公告
		/// </summary>
		/// <param name="DelID">删除编号</param>
		public void DelMsg(string DelID)
		{
			using(DataBase data = new DataBase())
			{
				new AdminMsgDAL().DelMsg(DelID,data);
			}
			// Runs after the connection is disposed and passes Admin_Msg.aspx along with the
			// message.
			Script.Alert("删除成功","Admin_Msg.aspx");
		}

		/// <summary>
		/// 清空系统公告
		/// </summary>
		public void DelSysMsg()
		{
			using(DataBase data = new DataBase())
			{
				new AdminMsgDAL().DelSysMsg(data);
			}
			Script.Alert("删除成功","Admin_Msg.aspx");
		}
	}
}
