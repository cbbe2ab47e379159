/// <summary>
/// Carries a single-link entry: an id, the columns as one string, three integer weights, and Baidu,
/// Haosou and outbound counts as longs. It matches LanmLink, except that BdSl and HsSl replace
/// LanmLink's BdSlIsNo flag.
/// </summary>
public class WebLink
{
    public WebLink()
        {
        }
    private int id;
    private string typeIdList;
    private int aizBr;
    private int zzBr;
    private int googlePr;
    /// <summary>
    /// BdSl is a count, whereas Web.BdslIsNo and LanmLink.BdSlIsNo hold an index state. Copy values
    /// between them with care.
    /// </summary>
    private long bdSl;
    private long hsSl;
    /// <summary>
    /// Every field defaults to 0 or null, so an unfilled WebLink reads as zero weights and zero
    /// counts.
    /// </summary>
    private long exportLink;

    /// <summary>
    /// 反链编号
    /// </summary>
    public int Id
    {
        get { return id; }
        set { id = value; }
    }
    /// <summary>
    /// 发布栏目
    /// </summary>
    public string TypeIdList
    {
        get { return typeIdList; }
        set { typeIdList = value; }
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
    /// 站长权重
    /// </summary>
    public int ZzBr
    {
        get { return zzBr; }
        set { zzBr = value; }
    }
    /// <summary>
    /// Google权重
    /// </summary>
    public int GooglePr
    {
        get { return googlePr; }
        set { googlePr = value; }
    }
    /// <summary>
    /// 百度收录数量
    /// </summary>
    public long BdSl
    {
        get { return bdSl; }
        set { bdSl = value; }
    }
    /// <summary>
    /// 好搜收录
    /// </summary>
    public long HsSl
    {
        get { return hsSl; }
        set { hsSl = value; }
    }
    /// <summary>
    /// 外链数
    /// </summary>
    public long  ExportLink
    {
        get { return exportLink; }
        set { exportLink = value; }
    }
}
