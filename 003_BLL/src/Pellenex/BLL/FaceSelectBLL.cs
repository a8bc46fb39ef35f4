/*
 * Writes a popup page that lists the avatar images to choose from. A script defines selectpic,
 * which copies the clicked image's URL, source, height and width into the opener's modify form and
 * closes the popup. The images come from FaceSelectDAL.ReadFaceList and are laid out as table
 * cells. A new row starts after every Forum.PicPerLine images.
 */
namespace Pellenex.BLL
{
    using Pellenex.DAL;
    using Pellenex.Function;
    using Pellenex.Model;
    using System.Collections;
    using System.Web;

    /// <summary>
    /// 头象预选页面包装类
    /// </summary>
    public sealed class FaceSelectBLL
    {
        /// <summary>
        /// 显示
        /// </summary>
        public static void Display()
        {
            // PicIndex is incremented before the check, so the first image counts as 1.
            int PicIndex = 0;
            HttpContext.Current.Response.Write("<script language='javascript'>");
            HttpContext.Current.Response.Write("function selectpic(obj)");
            HttpContext.Current.Response.Write("{");
            HttpContext.Current.Response.Write("window.opener.modify.UserPic.value=obj.name;");
            HttpContext.Current.Response.Write("window.opener.modify.UserImage.src=obj.src;");
            HttpContext.Current.Response.Write("window.opener.modify.UserPicHeight.value=obj.height;");
            HttpContext.Current.Response.Write("window.opener.modify.UserPicWidth.value=obj.width;");
            HttpContext.Current.Response.Write("window.close();");
            HttpContext.Current.Response.Write("}");
            HttpContext.Current.Response.Write("</script>");
            string sRes = "<table width=100%><tr>";

            ArrayList mList = new ArrayList();
            using (DataBase DataBase = new DataBase())
            {
                // 读取列表
                mList = FaceSelectDAL.ReadFaceList(DataBase);
            }
            foreach (UserFaceInfo mUserFaceInfo in mList)
            {
                PicIndex++;

                // With PicPerLine 5, images 5, 10 and so on close their row and open a new one.
                // PicPerLine must be nonzero, because % by zero throws.
                if (PicIndex % Forum.PicPerLine == 0)
                    sRes = sRes + "<td width=20% align=center><img src=" + mUserFaceInfo.URL + " name=" + mUserFaceInfo.URL.ToString() + " style='cursor:hand' onclick='selectpic(this)'></tr><tr>";
                else
                    sRes = sRes + "<td width=20% align=center><img src=" + mUserFaceInfo.URL + " name=" + mUserFaceInfo.URL.ToString() + " style='cursor:hand' onclick='selectpic(this)'>";
            }

            // When the image count is an exact multiple of PicPerLine, the last row opened is left
            // empty.
            sRes = sRes + "</tr></table>";
            HttpContext.Current.Response.Write(sRes);
        }
    }
}
