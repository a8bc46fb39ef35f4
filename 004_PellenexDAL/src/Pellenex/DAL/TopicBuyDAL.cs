/*
 * Charges a buyer a topic's coin price and pays it to the author, adding the buyer to the content
 * row's bar-delimited buyer list. It returns false and writes nothing when the buyer has fewer
 * coins than the price; otherwise it updates the buyer list, then the buyer's and the author's
 * balances, and returns true.
 */
using System;
using System.Data.OleDb;
using Pellenex.Function;
using Pellenex.Model;

namespace Pellenex.DAL
{
    public sealed class TopicBuyDAL
    {
        /// <summary>
        /// 购买主题或隐藏内容
        /// </summary>
        /// <param name="TopicID">主题编号</param>
        /// <param name="UserID">相关用户编号</param>
        /// <param name="db">数据库链接</param>
        /// <returns>布尔值</returns>
        public static bool Buy(int BoardID, int TopicID, string UserID, DataBase db)
        {
            bool Value = true;
            // UserID arrives as a string; non-numeric text throws before any query runs.
            int BuyerID = Convert.ToInt32(UserID);
            int TopicCoin = Convert.ToInt32(db.ExecuteScalar("Select Topic_Coin From Pellenex_Topic Where ID=" + TopicID));
            int UserCoin = Convert.ToInt32(db.ExecuteScalar("Select User_Coin From Pellenex_User Where ID=" + BuyerID));
            // An equal balance is enough: price 10 with balance 10 passes and leaves the buyer at
            // 0.
            if (TopicCoin > UserCoin)
            {
                Value = false;
            }
            else
            {
                string AuthorID = db.ExecuteScalar("Select Topic_AddUserID From Pellenex_Topic Where ID=" + TopicID).ToString();
                string BuyUser = db.ExecuteScalar("Select Topic_BuyUser From Pellenex_Content Where ID=" + TopicID).ToString();
                // The list keeps each ID between bars: empty becomes |7|, and buyer 12 then makes
                // it |7|12|.
                if (BuyUser == string.Empty)
                {
                    BuyUser = "|" + BuyerID + "|";
                }
                else
                {
                    BuyUser = BuyUser + BuyerID + "|";
                }
                db.ExecuteNonQuery("Update Pellenex_Content Set Topic_BuyUser='" + BuyUser.Replace("'", "''") + "' Where ID=" + TopicID);
                // The price read above is taken from the buyer and given to the author in two
                // separate updates; if buyer and author are the same user, the balance ends
                // unchanged.
                db.ExecuteNonQuery("Update Pellenex_User Set User_Coin=User_Coin-" + TopicCoin + " Where ID=" + BuyerID);
                db.ExecuteNonQuery("Update Pellenex_User Set User_Coin=User_Coin+" + TopicCoin + " Where ID=" + AuthorID);
            }
            return Value;
        }
    }
}
