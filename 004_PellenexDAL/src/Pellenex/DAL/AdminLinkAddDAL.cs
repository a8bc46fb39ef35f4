/*
 * Loads one link by ID for editing and saves it back. A non-zero ID updates that row and an ID of
 * 0 inserts a new one. Every save ends with PublicDAL.Refresh_Link.
 */
using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.DAL
{
    /// <summary>
    /// 友情链接添加/编辑操作
    /// </summary>
    public class AdminLinkAddDAL
    {
        /// <summary>
        /// 读取友情链接数据
        /// </summary>
        /// <param name="ID">友情链接ID</param>
        /// <param name="db">数据库连接</param>
        /// <returns>友情链接数据</returns>
        public LinkInfo ReadLinkInfo(int ID, DataBase db)
        {
            LinkInfo link = new LinkInfo();
            using (var _read = db.ExecuteReader("Select Link_Title,Link_URL,Link_Logo From Pellenex_Link Where ID=" + ID.ToString()))
            {
                // link.ID is set only when the row exists, so an unknown ID returns the object as
                // constructed.
                if (_read.Read())
                {
                    link.ID = ID;
                    link.Title = _read[0].ToString();
                    link.URL = _read[1].ToString();
                    link.Logo = _read[2].ToString();
                }
            }
            return link;
        }

        /// <summary>
        /// 添加/编辑友情链接数据
        /// </summary>
        /// <param name="link">友情链接数据</param>
        /// <param name="db">数据库连接</param>
        public void Add(LinkInfo link, DataBase db)
        {
            // The ID alone chooses update or insert. An update whose ID matches no row changes
            // nothing and inserts nothing.
            if (link.ID != 0)
            {
                db.ExecuteNonQuery("Update Pellenex_Link Set Link_Title='" + Escape(link.Title) + "'," +
                    "Link_URL='" + Escape(link.URL) + "'," +
                    "Link_Logo='" + Escape(link.Logo) + "' " +
                    "Where ID=" + link.ID.ToString());
            }
            else
            {
                db.ExecuteNonQuery("Insert Into Pellenex_Link (Link_Title,Link_URL,Link_Logo) " +
                    "Values ('" + Escape(link.Title) + "','" + Escape(link.URL) + "','" + Escape(link.Logo) + "')");
            }

            PublicDAL.Refresh_Link(db);
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal and maps null to an empty
        /// string.
        /// </summary>
        private static string Escape(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }
    }
}
