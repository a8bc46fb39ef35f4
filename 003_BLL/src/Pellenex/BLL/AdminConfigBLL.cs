using System;
using Pellenex.DAL;
using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.BLL
{
    public class AdminConfigBLL
    {
        public ForumInfo ReadConfig()
        {
            using (DataBase db = new DataBase())
            {
                return new AdminConfigDAL().ReadConfig(db);
            }
        }

        public void UpdateConfig(ForumInfo forum)
        {
            using (DataBase db = new DataBase())
            {
                forum.BadWord = forum.BadWord.Replace("\n", "|");
                forum.ForbiddenIP = forum.ForbiddenIP.Replace("\n", "|");
                new AdminConfigDAL().UpdateConfig(forum, db);
            }
            Script.Alert("操作成功");
        }
    }
}
