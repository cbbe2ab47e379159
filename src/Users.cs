using System;

/// <summary>
/// 用户对象
/// </summary>
public class Users
{
	public Users()
	{
	}
    /// <summary>
    /// Login records use real DateTime values, while most other types keep their times as strings.
    /// </summary>
    private int id;
    private string userName;
    private int isOnline;
    private int vip;
    private string qq;
    private string loginIp;
    /// <summary>
    /// LoginTime stays at DateTime.MinValue until a login is recorded.
    /// </summary>
    private DateTime loginTime;

    /// <summary>
    /// 用户编号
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
    /// 是否在线1在线,0不在线
    /// </summary>
    public int IsOnline
    {
        get { return isOnline; }
        set { isOnline = value; }
    }
    /// <summary>
    /// 是否是VIP
    /// </summary>
    public int Vip
    {
        get { return vip; }
        set { vip = value; }
    }
    /// <summary>
    /// QQ
    /// </summary>
    public string QQ
    {
        get { return qq; }
        set { qq = value; }
    }
    /// <summary>
    /// 登录IP
    /// </summary>
    public string LoginIp
    {
        get { return loginIp; }
        set { loginIp = value; }
    }
    /// <summary>
    /// 登录时间
    /// </summary>
    public DateTime LoginTime
    {
        get { return loginTime; }
        set { loginTime = value; }
    }
}
