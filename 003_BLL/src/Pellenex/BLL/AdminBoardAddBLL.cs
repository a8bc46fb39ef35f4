using System;
using System.Data;
using Pellenex.Model;
using Pellenex.Function;
using Pellenex.DAL;

namespace Pellenex.BLL
{
    public class AdminBoardAddBLL
    {
        public DataTable ReadBigBoardList()
        {
            using (DataBase db = new DataBase())
            {
                return new AdminBoardDAL().ReadBigBoardList(db);
            }
        }

        public BoardInfo ReadBoardInfo(int ID, ref string GroupID)
        {
            using (DataBase db = new DataBase())
            {
                BoardInfo board = new AdminBoardAddDAL().ReadBoardInfo(ID, ref GroupID, db);
                if (board.Master.Trim() != string.Empty)
                {
                    board.Master = board.Master.Substring(1, board.Master.Length - 2);
                }
                return board;
            }
        }

        public void Add(BoardInfo board, string TempMaster,string GroupID,int bigboardid,string TempGroupID) 
        {
            DataBase db = new DataBase();
            AdminBoardAddDAL add = new AdminBoardAddDAL();
            if (board.ID == 0)
            {
                board.ActiveBoardID = 0;
                board.TopicCount = 0;
                if (board.Master != string.Empty)
                {
                    string[] p = board.Master.Trim().Split('|');
                    for (int i = 0; i < p.Length; i++)
                    {
                        if (add.CheckUser(p[i].Trim(),db) == 0)
                        {
                            db.Dispose();
                            Script.Alert(p[i].Trim() + "数据不存在");
                        }
                    }
                    for (int i = 0; i < p.Length; i++)
                    {
                        add.UpdateUserToMaster(p[i].Trim(), db);                        
                    }
                }  
              
                if (board.Master.Trim() != string.Empty)
                {
                    board.Master = "|" + board.Master + "|";
                }
                 add.Add(board,GroupID,db);
                 db.Dispose();
                 Script.Alert("添加成功","Admin_BoardAdd.aspx");
            }
            else
            {
                if (board.Master != string.Empty)
                {
                    string[] p = board.Master.Trim().Split('|');
                    for (int i = 0; i < p.Length; i++)
                    {
                        if (add.CheckUser(p[i].Trim(), db) == 0)
                        {
                            db.Dispose();
                            Script.Alert(p[i].Trim() + "数据不存在");
                        }
                    }
                }
                if (TempMaster.Trim() != string.Empty)
                {
                    string[] p = TempMaster.Trim().Split('|');
                    for (int i = 0; i < p.Length; i++)
                    {
                        add.UpdateUserToUnknow(p[i].Trim(),db);
                    }
                }
                if (board.Master != string.Empty)
                {
                    string[] p = board.Master.Trim().Split('|');
                    for (int i = 0; i < p.Length; i++)
                    {
                        add.UpdateUserToMaster(p[i].Trim(),db);
                    }
                }
                if (board.Master.Trim() != string.Empty)
                {
                    board.Master = "|" + board.Master + "|";
                }
                
                add.UpdateBoard(board, bigboardid, GroupID, TempGroupID, db);
                db.Dispose();
                Script.Alert("操作成功");
            }
        }

        public DataTable ReadGroup() 
        {
            using (DataBase db = new DataBase())
            {
                return new AdminBoardAddDAL().ReadGroup(db);
            }
        }
    }
}
