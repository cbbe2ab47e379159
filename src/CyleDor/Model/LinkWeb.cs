/*
 * System is imported for the Serializable attribute below. One exchange pairs your own site's URL
 * and keyword with the other site's URL and keyword, plus a check time, a status and a marker.
 */
using System;

namespace CyleDor.Model
{
    /// <summary>
    /// 交换友情链接对象
    /// </summary>
    [Serializable]
    public class LinkWeb
    {
        /// <summary>
        /// Because the class is Serializable, these private fields, not the properties, are what a
        /// binary serializer saves. Renaming or retyping one can break data saved earlier.
        /// </summary>
        private string myWebUrl;

        /// <summary>
        /// 自己网站
        /// </summary>
        public string MyWebUrl
        {
            get { return myWebUrl; }
            set { myWebUrl = value; }
        }
        private string myKeyWord;

        /// <summary>
        /// 关键字
        /// </summary>
        public string MyKeyWord
        {
            get { return myKeyWord; }
            set { myKeyWord = value; }
        }
        private string otherWebUrl;

        /// <summary>
        /// 对方网站
        /// </summary>
        public string OtherWebUrl
        {
            get { return otherWebUrl; }
            set { otherWebUrl = value; }
        }
        private string otherKeyWord;

        /// <summary>
        /// 关键字
        /// </summary>
        public string OtherKeyWord
        {
            get { return otherKeyWord; }
            set { otherKeyWord = value; }
        }
        /// <summary>
        /// CheckTime and Statu are both strings, so their format and allowed values are set by
        /// whoever fills them. Nothing here parses or checks them.
        /// </summary>
        private string checkTime;

        /// <summary>
        /// 审核时间
        /// </summary>
        public string CheckTime
        {
            get { return checkTime; }
            set { checkTime = value; }
        }
        private string statu;

        /// <summary>
        /// 状态
        /// </summary>
        public string Statu
        {
            get { return statu; }
            set { statu = value; }
        }
        /// <summary>
        /// Biaos is the only numeric field and reads 0 until it is set.
        /// </summary>
        private int biaos;

        /// <summary>
        /// 标识
        /// </summary>
        public int Biaos
        {
            get { return biaos; }
            set { biaos = value; }
        }
    }
}
