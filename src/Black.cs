/// <summary>
/// Holds one record of an id, a user name, a Web object and an added time. Each property only reads
/// or writes its field, so null or empty values pass through unchanged. Time is text, and its
/// format is never checked.
/// </summary>
public class Black
{
    public Black()
	{
	}
    private int id;
    private string userName;
    private Web blackWeb;
    private string time;
    /// <summary>
    /// 编号
    /// </summary>
    public int Id
    {
        get { return id; }
        set { id = value; }
    }
    /// <summary>
    /// 用户名
    /// </summary>
    public string UserName
    {
        get { return userName; }
        set { userName = value; }
    }
    /// <summary>
    /// 网站对象
    /// </summary>
    public Web BlackWeb
    {
        get { return blackWeb; }
        set { blackWeb = value; }
    }
    /// <summary>
    /// 添加时间
    /// </summary>
    public string Time
    {
        get { return time; }
        set { time = value; }
    }
}
