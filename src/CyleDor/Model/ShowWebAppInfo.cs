namespace CyleDor.Model
{
    /// <summary>
    /// 展示网站对象
    /// </summary>
    public class ShowWebAppInfo
    {
        /// <summary>
        /// Creates an empty Web so that web is never null after construction, which lets display
        /// code read its fields directly.
        /// </summary>
        public ShowWebAppInfo()
        {
            this.web=new Web();
        }
        /// <summary>
        /// 网站对象
        /// </summary>
        public Web web { get; set; }
        /// <summary>
        /// 已经成功条数
        /// </summary>
        public string SucessSum { get; set; }
        /// <summary>
        /// 用户是否在线
        /// </summary>
        public string UserIsOnline { get; set; }
        /// <summary>
        /// 联系QQ
        /// </summary>
        public string UserQQ { get; set; }
    }
}
