/*
 * System is imported for DateTime. A record holds two site ids linked to each other, a check time,
 * a success time and a status.
 */
using System;

public class SucessLink
{
	public SucessLink()
	{
	}
    private int id;
    private int webOne;
    private int webTwo;
    /// <summary>
    /// Both times are DateTime values, so an unset record reads DateTime.MinValue rather than null.
    /// </summary>
    private DateTime checkTime;
    private DateTime sucessTime;
    /// <summary>
    /// Statu is a plain int and reads 0 until set. Its meaning is fixed by the code that fills it.
    /// </summary>
    private int statu;

    /// <summary>
    /// 编号
    /// </summary>
    public int Id
    {
        get { return id; }
        set { id = value; }
    }
    /// <summary>
    /// 网站1
    /// </summary>
    public int WebOne
    {
        get { return webOne; }
        set { webOne = value; }
    }
    /// <summary>
    /// 网站2
    /// </summary>
    public int WebTwo
    {
        get { return webTwo; }
        set { webTwo = value; }
    }
    /// <summary>
    /// 检测时间
    /// </summary>
    public DateTime CheckTime
    {
        get { return checkTime; }
        set { checkTime = value; }
    }
    /// <summary>
    /// 成功时间
    /// </summary>
    public DateTime SucessTime
    {
        get { return sucessTime; }
        set { sucessTime = value; }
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
