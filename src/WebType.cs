/// <summary>
/// 栏目分类
/// </summary>
public class WebType
{
	public WebType()
	{
	}
    private int id;
    private string typeName;
    /// <summary>
    /// The status is an int code, and its values are not defined in this class.
    /// </summary>
    private int statu;

    /// <summary>
    /// 栏目编号
    /// </summary>
    public int Id
    {
        get { return id; }
        set { id = value; }
    }
    /// <summary>
    /// 栏目名称
    /// </summary>
    public string TypeName
    {
        get { return typeName; }
        set { typeName = value; }
    }
    /// <summary>
    /// 栏目状态
    /// </summary>
    public int Statu
    {
        get { return statu; }
        set { statu = value; }
    }
}
