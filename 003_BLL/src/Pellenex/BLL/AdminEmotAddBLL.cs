using System;
using Pellenex.DAL;
using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.BLL
{
    public class AdminEmotAddBLL
    {
        public EmotInfo ReadEmotInfo(int ID)
        {
            EmotInfo emot = new EmotInfo();
            using (DataBase db = new DataBase())
            {
                emot = new AdminEmotAddDAL().ReadEmotInfo(ID,db);
            }
            if (emot.ID == 0)
            {
                Script.Alert("数据不存在");
            }
            return emot;
        }

        public void Add(EmotInfo emot)
        {
            if (emot.URL.Trim() != string.Empty)
            {
                using (DataBase db = new DataBase())
                {
                    new AdminEmotAddDAL().Add(emot, db);
                }
            }
            if (emot.ID == 0)
            {
                Script.Alert("添加成功","Admin_Emot.aspx");
            }
            else
            {
                Script.Alert("修改成功", "Admin_Emot.aspx");
            }
        }
        /// <summary>
        /// 添加文件夹
        /// </summary>
        public void FolderAdd(string[] files, string Path)
        {
            if (files.Length > 0)
            {
                using (DataBase db = new DataBase())
                {
                    new AdminEmotAddDAL().FolderAdd(files, Path, db);
                }
            }
            Script.Alert("添加成功", "Admin_Emot.aspx");
        }
    }
}
