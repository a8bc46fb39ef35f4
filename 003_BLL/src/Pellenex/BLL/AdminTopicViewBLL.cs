using Pellenex.Model;
using Pellenex.DAL;
using Pellenex.Function;

namespace Pellenex.BLL
{
	/// <summary>
	/// 帖子编辑查看器 让操作更DO
	/// </summary>
	public class AdminTopicViewBLL
	{
		/// <summary>
		/// 读取帖子信息 让操作更DO
		/// </summary>
		/// <param name="TopicID">帖子编号</param>
		/// <returns></returns>
		public TopicInfo ReadTopicInfo(int TopicID)
		{
			using(DataBase data = new DataBase())
			{
				// The connection is disposed on return, so the topic must not depend on it.
				return new AdminTopicViewDAL().ReadTopicInfo(TopicID,data);
			}
		}

		/// <summary>
		/// 修改帖子信息 让操作更DO
		/// </summary>
		/// <param name="topic">帖子信息</param>
		public void UpdateTopic(TopicInfo topic)
		{
			using(DataBase data = new DataBase())
			{
				new AdminTopicViewDAL().UpdateTopic(topic,data);
			}
			// The follow-up URL is built from topic.ID, so it points back at the edited topic.
			Script.Alert("修改成功","Admin_TopicView.aspx?TopicID=" + topic.ID.ToString());
		}
	}
}
