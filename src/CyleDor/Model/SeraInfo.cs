using System.Collections.Generic;

namespace CyleDor.Model
{
    /// <summary>
    /// 系统网站管理类
    /// </summary>
    public class SeraInfo
    {
        /// <summary>
        /// 网站集合
        /// </summary>
        public static List<LinkWeb> LinkWebList { get; set; }
    }
}
