namespace CyleDor.Model
{
    /// <summary>
    /// 正在检测网站
    /// </summary>
    public class ThreadNumSum
    {
        /// <summary>
        /// 网站编号
        /// </summary>
        public int Num { get; set; }
    }
}
