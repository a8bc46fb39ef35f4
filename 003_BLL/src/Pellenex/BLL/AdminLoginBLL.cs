using Pellenex.Model;
using Pellenex.DAL;

namespace Pellenex.BLL
{
    public class AdminLoginBLL
    {
        public UserInfo CheckAdmin(string UserName, string UserPass)
        {
            using (DataBase db = new DataBase())
            {
                return new AdminLoginDAL().CheckAdmin(UserName, UserPass, db);
            }
        }
    }
}
