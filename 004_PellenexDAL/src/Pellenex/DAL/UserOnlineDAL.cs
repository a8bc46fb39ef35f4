/*
 * Reads a board's title and one page of online-user rows, returning the rows as OnlineInfo objects
 * in an ArrayList. The listing sets up a PagerClass with table, columns, ordering and paging
 * values, filters by board when one is given, reads rows through the pager's reader, and then gets
 * the page navigation string from the same pager.
 */
using System.Collections;
using System.Data.OleDb;
using Pellenex.Model;

namespace Pellenex.DAL
{
    public sealed class UserOnlineDAL
    {
        public static string ReadBoardTitle(int BoardID, DataBase db)
        {
            string strTitle = string.Empty;
            object objTitle = db.ExecuteScalar("Select Board_Title From Pellenex_Board Where ID=" + BoardID);
            // If no row matches, the result is null and the empty string is returned.
            if ( objTitle != null ) strTitle = objTitle.ToString();
            return strTitle;
        }

        public static ArrayList ReadOnlineList(int BoardID, int CurrentPage, int PageSize, int SizePerPage, string StylePath, out string PageString, DataBase db)
        {
            ArrayList arrayList = new ArrayList();

            PagerClass pager = new PagerClass();
            pager.TableName = "Pellenex_Online";
		    pager.Fields = "User_Name,Possition,Link,User_ActiveTime,User_IP";
		    pager.OrderField = "ID";
            pager.OrderType = "Desc";
		    pager.PageSize = PageSize;
		    pager.CurrentPage = CurrentPage;
		    pager.SizePerPage = SizePerPage;
		    pager.StylePath = StylePath;
            // A BoardID of 0 lists every board; any other value, such as 5, sets the condition
            // "Where BoardID=5" and the matching query string.
            if ( BoardID != 0 )
            {
                pager.Condition = "Where BoardID=" + BoardID.ToString();
                pager.QueryString = "BoardID=" + BoardID.ToString();
            }

            using ( OleDbDataReader dataReader = pager.ExecuteReader(db) )
            {
                while ( dataReader.Read() )
                {
                    OnlineInfo user = new OnlineInfo();
                    // The column indexes follow the order of the names in Fields, so changing
                    // Fields means changing these indexes too.
                    user.Name = dataReader[0].ToString();
                    user.Possition = dataReader[1].ToString();
                    user.Link = dataReader[2].ToString();
                    // GetDateTime throws if ActiveTime holds DBNull.
                    user.ActiveTime = dataReader.GetDateTime(3);
                    user.IP = dataReader[4].ToString();
                    arrayList.Add(user);
                }
            }
            // This runs after the using block has disposed the reader.
            PageString = pager.GetPage(db);
            return arrayList;
        }
    }
}
