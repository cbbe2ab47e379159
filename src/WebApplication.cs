/// <summary>
/// A link-exchange request. The Z fields belong to the requesting site and the B fields to the site
/// being asked, and both sides use site ids.
/// </summary>
public class WebApplication
	{
		public WebApplication()
		{
		}
		private int id;
		private int zWebId;
		private int bWebId;
		/// <summary>
		/// The request and review times are strings, unlike the DateTime values in PassInfo and
		/// SucessLink, so converting between these types needs parsing.
		/// </summary>
		private string appTime;
		private string zkeyword;
		private string bkeyword;
		/// <summary>
		/// Per-side flags for each site, stored as ints. Only the status code decides the request's
		/// state.
		/// </summary>
		private int zIsNoSL;
		private int bIsNoSL;
		private int statu;
		private string checkTime;
		/// <summary>
		/// 申请编号
		/// </summary>
		public int Id
		{
			get { return id; }
			set { id = value; }
		}
		/// <summary>
		/// 申请网站
		/// </summary>
		public int ZWebId
		{
			get { return zWebId; }
			set { zWebId = value; }
		}
		/// <summary>
		/// 被请求网站
		/// </summary>
		public int BWebId
		{
			get { return bWebId; }
			set { bWebId = value; }
		}
		/// <summary>
		/// 申请时间
		/// </summary>
		public string AppTime
		{
			get { return appTime; }
			set { appTime = value; }
		}
		/// <summary>
		/// 申请网站关键字
		/// </summary>
		public string Zkeyword
		{
			get { return zkeyword; }
			set { zkeyword = value; }
		}
		/// <summary>
		/// 请求网站关键字
		/// </summary>
		public string Bkeyword
		{
			get { return bkeyword; }
			set { bkeyword = value; }
		}
		/// <summary>
		/// 申请网站表示
		/// </summary>
		public int ZIsNoSL
		{
			get { return zIsNoSL; }
			set { zIsNoSL = value; }
		}
		/// <summary>
		/// 请求网站表示
		/// </summary>
		public int BIsNoSL
		{
			get { return bIsNoSL; }
			set { bIsNoSL = value; }
		}
		/// <summary>
		/// 状态
		/// </summary>
		public int Statu
		{
			get { return statu; }
			set { statu = value; }
		}
		/// <summary>
		/// 审核时间
		/// </summary>
		public string CheckTime
		{
			get { return checkTime; }
			set { checkTime = value; }
		}
}
