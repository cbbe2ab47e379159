using System;

/// <summary>
/// 申请互链通过网站对象
/// </summary>
public class PassInfo
{
	public PassInfo()
	{
	}
    private int id;
    private int webIdOne;
    private int webIdTwo;
    /// <summary>
    /// A DateTime defaults to DateTime.MinValue until it is set, so an unset pass time is not null.
    /// </summary>
    private DateTime passTime;
    private int statu;

    /// <summary>
    /// 申请编号
    /// </summary>
    public int Id
    {
        get { return id; }
        set { id = value; }
    }
    /// <summary>
    /// 网站编号1
    /// </summary>
    public int WebIdOne
    {
        get { return webIdOne; }
        set { webIdOne = value; }
    }
    /// <summary>
    /// 网站编号2
    /// </summary>
    public int WebIdTwo
    {
        get { return webIdTwo; }
        set { webIdTwo = value; }
    }
    /// <summary>
    /// 成功时间
    /// </summary>
    public DateTime PassTime
    {
        get { return passTime; }
        set { passTime = value; }
    }
    /// <summary>
    /// 状态
    /// </summary>
    public int Statu
    {
        get { return statu; }
        set { statu = value; }
    }
}
