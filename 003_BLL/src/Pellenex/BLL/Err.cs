namespace Pellenex.BLL
{
    using Pellenex.DAL;

    /// <summary>
    /// 错误处理页面包装类
    /// </summary>
    public sealed class Err
    {
        /// <summary>
        /// 处理
        /// </summary>
        /// <param name="Msg">输出信息</param>
        public static void Deal(string Msg)
        {
            // All error output goes through ErrDAL.Deal with this message.
            ErrDAL.Deal(Msg);
        }
    }
}
