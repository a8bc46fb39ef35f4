/*
 * Handles a coin-topic purchase: requires a login, calls TopicBuyDAL.Buy for the session user,
 * then alerts the result and returns to the topic page.
 */
using System;
using System.Web;
using Pellenex.DAL;
using Pellenex.Function;

namespace Pellenex.BLL
{
    public sealed class TopicBuyBLL
    {
        public static void Buy(int BoardID,int TopicID)
        {
            if(Session.Name.Trim()==string.Empty)
            {
                Script.Alert("未登录","User_Login.aspx");
            }
            bool State=true;
            using(DataBase DB=new DataBase())
            {
                // A false result is reported as insufficient coins; the using block disposes the
                // handle before the alert.
                State=TopicBuyDAL.Buy(BoardID,TopicID,Session.ID,DB);
            }
            if(State)
            {
                Script.Alert("购买成功","Topic.aspx?BoardID=" + BoardID + "&TopicID=" + TopicID);
            }
            else
            {
                Script.Alert("购买失败,你的金币不足","Topic.aspx?BoardID=" + BoardID + "&TopicID=" + TopicID);
            }
        }
    }
}
