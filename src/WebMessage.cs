/// <summary>
/// 平台信息
/// </summary>
public class WebMessage
{
	public WebMessage()
	{
	}
    private int id;
    /// <summary>
    /// UserId links to the user's id, as in CjUsers.UserId and Users.Id.
    /// </summary>
    private int userId;
    /// <summary>
    /// The send time is stored as text, so ordering messages by it depends on the string format.
    /// </summary>
    private string msTime;
    private string title;
    private string content;
    private int statu;
    private int messageType;

    /// <summary>
    /// 平台编号
    /// </summary>
    public int Id
    {
        get { return id; }
        set { id = value; }
    }
    /// <summary>
    /// 用户编号
    /// </summary>
    public int UserId
    {
        get { return userId; }
        set { userId = value; }
    }
    /// <summary>
    /// 消息发布时间
    /// </summary>
    public string MsTime
    {
        get { return msTime; }
        set { msTime = value; }
    }
    /// <summary>
    /// 消息标题
    /// </summary>
    public string Title
    {
        get { return title; }
        set { title = value; }
    }
    /// <summary>
    /// 消息内容
    /// </summary>
    public string Content
    {
        get { return content; }
        set { content = value; }
    }
    /// <summary>
    /// 消息状态
    /// </summary>
    public int Statu
    {
        get { return statu; }
        set { statu = value; }
    }
    /// <summary>
    /// 消息类型
    /// </summary>
    public int MessageType
    {
        get { return messageType; }
        set { messageType = value; }
    }
}
