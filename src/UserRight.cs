/// <summary>
/// 用户权限
/// </summary>
public class UserRight
{
	/// <summary>
	/// One user's right to one piece of software, identified by SoftId. CjUsers.UrList holds a
	/// user's full set of these.
	/// </summary>
	public UserRight()
	{
	}
    private int userRightId;
    private int userId;
    private int softId;
    private int isOnline;
    private string invalidTime;
    private int softVip;

    /// <summary>
    /// 权限编号
    /// </summary>
    public int UserRightId
    {
        get { return userRightId; }
        set { userRightId = value; }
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
    /// 软件ID
    /// </summary>
    public int SoftId
    {
        get { return softId; }
        set { softId = value; }
    }
    /// <summary>
    /// 是否在线 0在线,,1为不在线
    /// </summary>
    public int IsOnline
    {
        get { return isOnline; }
        set { isOnline = value; }
    }
    /// <summary>
    /// 失效时间
    /// </summary>
    public string InvalidTime
    {
        // The expiry time is a string, so comparing it with the current time requires parsing it
        // first.
        get { return invalidTime; }
        set { invalidTime = value; }
    }
    /// <summary>
    /// 是否是会员
    /// </summary>
    public int SoftVip
    {
        get { return softVip; }
        set { softVip = value; }
    }
}
