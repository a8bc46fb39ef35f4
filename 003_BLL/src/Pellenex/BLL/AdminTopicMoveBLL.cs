/*
 * Moves topics between boards. It looks up both boards first so the DAL receives each board's
 * FatherPath along with the IDs.
 */
using Pellenex.DAL;
using System.Web;
using Pellenex.Function;
using Pellenex.Model;

namespace Pellenex.BLL
{
	/// <summary>
	/// 主题管理转移主题
	/// </summary>
	public class AdminTopicMoveBLL
	{
		/// <summary>
		/// 移动帖子
		/// </summary>
		/// <param name="FromID">源版面编号</param>
		/// <param name="ToID">目标版面编号</param>
		public void MoveTopic(int FromID,int ToID)
		{
			// Both board lookups go through Public with string IDs, before the DataBase is opened.
			BoardInfo From_board = Public.ReadBoardInfo(FromID.ToString());
			BoardInfo To_board = Public.ReadBoardInfo(ToID.ToString());
			using(DataBase data = new DataBase())
			{
				new AdminTopicMoveDAL().MoveTopic(FromID,ToID,From_board.FatherPath,To_board.FatherPath,data);
			}
			Script.Alert("操作成功");
		}
	}
}
