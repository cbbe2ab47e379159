using System.Collections.Generic;

namespace CyleDor.Model
{
    /// <summary>
    /// 超级外链用户对象
    /// </summary>
    public class CjUsers
    {
        public CjUsers()
        {
           // The list is created here so callers can add rights or loop over them without a null
           // check. Setting the property to null later removes that guarantee.
           this.UrList =new List<UserRight>();
        }

        /// <summary>
        /// 编号
        /// </summary>
        public int UserId { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string PassWord { get; set; }
        /// <summary>
        /// 联系QQ
        /// </summary>
        public string QQ { get; set; }
        /// <summary>
        /// 常用邮箱
        /// </summary>
        public string Eamil { get; set; }
        /// <summary>
        /// 注册时间
        /// </summary>
        public string RegisterTime { get; set; }
        /// <summary>
        /// 是否是会员
        /// </summary>
        public int Vip { get; set; }
        /// <summary>
        /// 用户权限集合
        /// </summary>
        public List<UserRight> UrList { get; set; }
    }
}
