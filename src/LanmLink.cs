/// <summary>
/// Carries a column-link entry: an id, the columns as one string, three integer weights, an index
/// flag and an outbound link count. Properties pass straight to their fields.
/// </summary>
public class LanmLink
{
    public LanmLink()
	{
	}
    private int id;
    /// <summary>
    /// TypeIdList is kept as a single string, and nothing here splits or checks it.
    /// </summary>
    private string typeIdList;
    private int aizBr;
    private int zzBr;
    private int googlePr;
    /// <summary>
    /// This is an int flag, where WebLink stores a Baidu count in BdSl instead.
    /// </summary>
    private int bdSlIsNo;
    /// <summary>
    /// ExportLink is a long, so it can hold counts beyond the int range of the weights.
    /// </summary>
    private long exportLink;

    /// <summary>
    /// 栏目编号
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
    /// 是否有收录
    /// </summary>
    public int BdSlIsNo
    {
        get { return bdSlIsNo; }
        set { bdSlIsNo = value; }
    }
    /// <summary>
    /// 外链数
    /// </summary>
    public long ExportLink
    {
        get { return exportLink; }
        set { exportLink = value; }
    }
}
