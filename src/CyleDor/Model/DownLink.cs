namespace CyleDor.Model
{
    /// <summary>
    /// 下架网站对象
    /// </summary>
   public class DownLink
    {

        /// <summary>
        /// 栏目编号
        /// </summary>
       public int Id { get; set; }
       /// <summary>
       /// 网站Id
       /// </summary>
       public int WebAppId { get; set; }
       /// <summary>
       /// 下架用户
       /// </summary>
       public string UserName { get; set; }
       /// <summary>
       /// 下架原因
       /// </summary>
       public string Reasion { get; set; }
    }
}
