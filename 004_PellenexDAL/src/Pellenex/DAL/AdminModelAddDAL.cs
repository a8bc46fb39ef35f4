/*
 * Reads and saves forum templates in Pellenex_Model. A row holds Model_Name plus twenty-nine
 * template text columns. ReadModelInfo copies each column into ModelInfo by name. Add writes the
 * same thirty values, as one UPDATE when the ID is non-zero or one INSERT when it is 0, and
 * executes that statement once. No PublicDAL refresh follows a save here. Switching the active
 * template in AdminModelSelectDAL is what calls Refresh_Template.
 */
using System;

using Pellenex.Function;
using Pellenex.Model;

namespace Pellenex.DAL
{
    /// <summary>
    /// 论坛模板添加/编辑操作
    /// </summary>
    public class AdminModelAddDAL
    {
        /// <summary>
        /// 读取模板数据
        /// </summary>
        /// <param name="ID">论坛模板ID</param>
        /// <param name="db">数据库连接</param>
        /// <returns>论坛模板数据</returns>
        public ModelInfo ReadModelInfo(int ID, DataBase db)
        {
            ModelInfo model = new ModelInfo();

            // Columns are read by name, so their physical order in the table does not matter, but
            // every name read below must exist in the table.
            using (var _read = db.ExecuteReader("Select * From Pellenex_Model Where ID=" + ID.ToString()))
            {
                // When no row matches, the ModelInfo is returned exactly as constructed.
                if (_read.Read())
                {
                    // The ID comes from the parameter, not the row, and is set only when a row was
                    // found.
                    model.ID = ID;
                    // Each field is read through ToString, so a NULL column comes back as an empty
                    // string, never null.
                    model.Name = _read["Model_Name"].ToString();
                    model.Top = _read["Pellenex_Top"].ToString();
                    model.Foot = _read["Pellenex_Foot"].ToString();
                    model.Index = _read["Pellenex_Index"].ToString();
                    model.Board = _read["Pellenex_Board"].ToString();
                    model.Topic = _read["Pellenex_Topic"].ToString();
                    model.UserReg = _read["Pellenex_UserReg"].ToString();
                    model.UserLogin = _read["Pellenex_UserLogin"].ToString();
                    model.UserModify = _read["Pellenex_UserModify"].ToString();
                    model.BbsSearch = _read["Pellenex_BbsSearch"].ToString();
                    model.BbsSearchResult = _read["Pellenex_BbsSearchResult"].ToString();
                    model.BbsTopic = _read["Pellenex_BbsTopic"].ToString();
                    model.BbsUser = _read["Pellenex_BbsUser"].ToString();
                    model.UserMsgRead = _read["Pellenex_UserMsgRead"].ToString();
                    model.UserMsg = _read["Pellenex_UserMsg"].ToString();
                    model.UserMsgSend = _read["Pellenex_UserMsgSend"].ToString();
                    model.ReplyEdit = _read["Pellenex_ReplyEdit"].ToString();
                    model.TopicAdd = _read["Pellenex_TopicAdd"].ToString();
                    model.TopicEdit = _read["Pellenex_TopicEdit"].ToString();
                    model.UserFavorite = _read["Pellenex_UserFavorite"].ToString();
                    model.UserInfo = _read["Pellenex_UserInfo"].ToString();
                    model.UserOnline = _read["Pellenex_UserOnline"].ToString();
                    model.UserTopic = _read["Pellenex_UserTopic"].ToString();
                    model.UserFriend = _read["Pellenex_UserFriend"].ToString();
                    model.UserProtocol = _read["Pellenex_UserProtocol"].ToString();
                    model.Err = _read["Pellenex_Err"].ToString();
                    model.Reply = _read["Pellenex_Reply"].ToString();
                    model.BoardLog = _read["Pellenex_BoardLog"].ToString();
                    model.BoardConfirm = _read["Pellenex_BoardConfirm"].ToString();
                    model.BoardManage = _read["Pellenex_BoardManage"].ToString();
                }
            }

            // The caller gets the model whether or not the ID existed.
            return model;
        }

        /// <summary>
        /// 插入/更新论坛模板数据
        /// </summary>
        /// <param name="model">论坛模板数据</param>
        /// <param name="db">数据库连接</param>
        public void Add(ModelInfo model, DataBase db)
        {
            // One of the two branches builds SqlCmd, and it is executed once at the end.
            string SqlCmd;
            // A non-zero ID always means update. If the ID matches no row, nothing is written and
            // no row is inserted.
            if (model.ID != 0)
            {
                // Every value goes through Escape. The update sets the name and all twenty-nine
                // template columns, so a field left null on the model is written as an empty
                // string rather than left unchanged.
                SqlCmd = "Update Pellenex_Model Set Model_Name='" + Escape(model.Name) + "',Pellenex_Top='" + Escape(model.Top) + "',";
                SqlCmd += "Pellenex_Foot='" + Escape(model.Foot) + "',Pellenex_Index='" + Escape(model.Index) + "',";
                SqlCmd += "Pellenex_Board='" + Escape(model.Board) + "',";
                SqlCmd += "Pellenex_Topic='" + Escape(model.Topic) + "',Pellenex_UserReg='" + Escape(model.UserReg) + "',";
                SqlCmd += "Pellenex_UserLogin='" + Escape(model.UserLogin) + "',Pellenex_UserModify='" + Escape(model.UserModify) + "',";
                SqlCmd += "Pellenex_BbsSearch='" + Escape(model.BbsSearch) + "',Pellenex_BbsSearchResult='" + Escape(model.BbsSearchResult) + "',";
                SqlCmd += "Pellenex_BbsTopic='" + Escape(model.BbsTopic) + "',Pellenex_BbsUser='" + Escape(model.BbsUser) + "',";
                SqlCmd += "Pellenex_UserMsgRead='" + Escape(model.UserMsgRead) + "',Pellenex_UserMsg='" + Escape(model.UserMsg) + "',";
                SqlCmd += "Pellenex_UserMsgSend='" + Escape(model.UserMsgSend) + "',Pellenex_ReplyEdit='" + Escape(model.ReplyEdit) + "',";
                SqlCmd += "Pellenex_TopicAdd='" + Escape(model.TopicAdd) + "',Pellenex_TopicEdit='" + Escape(model.TopicEdit) + "',";
                SqlCmd += "Pellenex_UserFavorite='" + Escape(model.UserFavorite) + "',Pellenex_UserInfo='" + Escape(model.UserInfo) + "',";
                SqlCmd += "Pellenex_UserOnline='" + Escape(model.UserOnline) + "',Pellenex_UserTopic='" + Escape(model.UserTopic) + "',";
                // The space after the last closing quote separates the value list from the Where
                // clause.
                SqlCmd += "Pellenex_UserFriend='" + Escape(model.UserFriend) + "',Pellenex_UserProtocol='" + Escape(model.UserProtocol) + "',Pellenex_Err='" + Escape(model.Err) + "',Pellenex_Reply='" + Escape(model.Reply) + "',Pellenex_BoardLog='" + Escape(model.BoardLog) + "',Pellenex_BoardConfirm='" + Escape(model.BoardConfirm) + "',Pellenex_BoardManage='" + Escape(model.BoardManage) + "' " +
                    "Where ID=" + model.ID.ToString();
            }
            else
            {
                // The column list here and the value list below must stay in the same order,
                // thirty entries each. An entry added to only one list shifts every later value
                // into the wrong column or makes the statement fail.
                SqlCmd = "Insert Into Pellenex_Model (Model_Name,Pellenex_Top,Pellenex_Foot,Pellenex_Index,Pellenex_Board,Pellenex_Topic,Pellenex_UserReg,Pellenex_UserLogin,Pellenex_UserModify,Pellenex_BbsSearch,Pellenex_BbsSearchResult,Pellenex_BbsTopic,Pellenex_BbsUser,Pellenex_UserMsgRead,Pellenex_UserMsg,Pellenex_UserMsgSend,Pellenex_ReplyEdit,Pellenex_TopicAdd,Pellenex_TopicEdit,Pellenex_UserFavorite,Pellenex_UserInfo,Pellenex_UserOnline,Pellenex_UserTopic,Pellenex_UserFriend,Pellenex_UserProtocol,Pellenex_Err,Pellenex_Reply,Pellenex_BoardLog,Pellenex_BoardConfirm,Pellenex_BoardManage) ";
                // Values follow the column order above: name first, then each template text, all
                // quote-escaped.
                SqlCmd += "Values ('" + Escape(model.Name) + "','" + Escape(model.Top) + "','" + Escape(model.Foot) + "','" + Escape(model.Index) + "','" + Escape(model.Board) + "','" + Escape(model.Topic) + "','" + Escape(model.UserReg) + "','" + Escape(model.UserLogin) + "','" + Escape(model.UserModify) + "','" + Escape(model.BbsSearch) + "','" + Escape(model.BbsSearchResult) + "','" + Escape(model.BbsTopic) + "','" + Escape(model.BbsUser) + "','" + Escape(model.UserMsgRead) + "','" + Escape(model.UserMsg) + "','" + Escape(model.UserMsgSend) + "','" + Escape(model.ReplyEdit) + "','" + Escape(model.TopicAdd) + "','" + Escape(model.TopicEdit) + "','" + Escape(model.UserFavorite) + "','" + Escape(model.UserInfo) + "','" + Escape(model.UserOnline) + "','" + Escape(model.UserTopic) + "','" + Escape(model.UserFriend) + "','" + Escape(model.UserProtocol) + "','" + Escape(model.Err) + "','" + Escape(model.Reply) + "','" + Escape(model.BoardLog) + "','" + Escape(model.BoardConfirm) + "','" + Escape(model.BoardManage) + "')";
            }

            // Only one statement runs per call, either the update or the insert.
            db.ExecuteNonQuery(SqlCmd);
        }

        /// <summary>
        /// Doubles single quotes, so O'Neil becomes O''Neil, and turns null into an empty string
        /// before the value is quoted.
        /// </summary>
        private static string Escape(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }
    }
}
