/// <summary>
/// A listed site with its search-engine metrics. The weights are int and the counts are long, to
/// hold large index and link figures.
/// </summary>
public class Web
{
    public Web()
    {
    }
    private int id;
    private string name;
    private string url;
    private string trueUrl;
    private int webTypeId;
    private int webUrlType;
    private string upTime;
    private int webSucesNum;
    private string userName;
    /// <summary>
    /// A long, but it holds whether Baidu has indexed the site, as WebInfoManager.GetBaiduSLIsNo
    /// returns it: 0 not indexed, 1 indexed with a snapshot, 2 indexed without one. The count is BdSl.
    /// </summary>
    private long bdslIsNo;
    private int aizBr;
    private int zzBr;
    private int googlePr;
    private long backLink;
    private long exportLink;
    private long hsSl;
    private long bdSl;
    /// <summary>
    /// A combined text field for display or matching. Nothing here keeps it in step with Name and
    /// Url when either one changes.
    /// </summary>
    private string webAndUrl;
    private int linkType;
    /// <summary>
    /// Only one of WebLink and LanmLink is expected to apply, as chosen by LinkType: 0 means a
    /// single link and 1 means a category link. Neither is created by the constructor, so both
    /// start as null.
    /// </summary>
    private WebLink webLink;
    private LanmLink lanmLink;
    private string keyWords;
    private int statu;

    /// <summary>
    /// 网站编号
    /// </summary>
    public int Id
    {
        get { return id; }
        set { id = value; }
    }
    /// <summary>
    /// 网站名称
    /// </summary>
    public string Name
    {
        get { return name; }
        set { name = value; }
    }
    /// <summary>
    /// 网站url
    /// </summary>
    public string Url
    {
        get { return url; }
        set { url = value; }
    }
    /// <summary>
    /// 主域名
    /// </summary>
    public string TrueUrl
    {
        get { return trueUrl; }
        set { trueUrl = value; }
    }
    /// <summary>
    /// 拼接字符串
    /// </summary>
    public string WebAndUrl
    {
        get { return webAndUrl; }
        set { webAndUrl = value; }
    }
    /// <summary>
    /// 网站分类
    /// </summary>
    public int WebTypeId
    {
        get { return webTypeId; }
        set { webTypeId = value; }
    }
    /// <summary>
    /// 用户类型
    /// </summary>
    public int WebUrlType
    {
        get { return webUrlType; }
        set { webUrlType = value; }
    }
    /// <summary>
    /// 最后更新时间
    /// </summary>
    public string UpTime
    {
        get { return upTime; }
        set { upTime = value; }
    }
    /// <summary>
    /// 成功数量
    /// </summary>
    public int WebSucesNum
    {
        get { return webSucesNum; }
        set { webSucesNum = value; }
    }
    /// <summary>
    /// 用户
    /// </summary>
    public string UserName
    {
        get { return userName; }
        set { userName = value; }
    }
    /// <summary>
    /// 百度是否收录
    /// </summary>
    public long BdslIsNo
    {
        get { return bdslIsNo; }
        set { bdslIsNo = value; }
    }
    /// <summary>
    /// 爱站权
    /// </summary>
    public int AizBr
    {
        get { return aizBr; }
        set { aizBr = value; }
    }
    /// <summary>
    /// 站长权
    /// </summary>
    public int ZzBr
    {
        get { return zzBr; }
        set { zzBr = value; }
    }
    /// <summary>
    /// google权重
    /// </summary>
    public int GooglePr
    {
        get { return googlePr; }
        set { googlePr = value; }
    }
    /// <summary>
    /// 反链数
    /// </summary>
    public long BackLink
    {
        get { return backLink; }
        set { backLink = value; }
    }
    /// <summary>
    /// 外链数
    /// </summary>
    public long ExportLink
    {
        get { return exportLink; }
        set { exportLink = value; }
    }
    /// <summary>
    /// 好搜收录数
    /// </summary>
    public long HsSl
    {
        get { return hsSl; }
        set { hsSl = value; }
    }
    /// <summary>
    /// 百度收录数
    /// </summary>
    public long BdSl
    {
        get { return bdSl; }
        set { bdSl = value; }
    }
    /// <summary>
    /// 连接分类(0单链接,1,栏目链接.)
    /// </summary>
    public int LinkType
    {
        get { return linkType; }
        set { linkType = value; }
    }
    /// <summary>
    /// 单链接对象
    /// </summary>
    public WebLink WebLink
    {
        get { return webLink; }
        set { webLink = value; }
    }
    /// <summary>
    /// 栏目链接
    /// </summary>
    public LanmLink LanmLink
    {
        get { return lanmLink; }
        set { lanmLink = value; }
    }
    /// <summary>
    /// 关键字
    /// </summary>
    public string KeyWords
    {
        get { return keyWords; }
        set { keyWords = value; }
    }
    /// <summary>
    /// 是否下架0为下架,
    /// </summary>
    public int Statu
    {
        get { return statu; }
        set { statu = value; }
    }
}
