using System.Windows.Forms;
using CyleDor.Model;

namespace ChaojiZhiz.HelpersManager.InvokeHelpers
{
    /// <summary>
    /// 委托类型：界面回调与异步检测
    /// </summary>
    public delegate void InvokeHandler();
    public delegate void StopLinkHandler(WebApplication webapp);
    public delegate void WebInfoGetHandler(ThreadNumSum threadnum, Web web);
    public delegate void WebUpHandler(DataGridViewRow row, Web web);
    public delegate void CheckSucessHandler(DataGridViewRow row, string weburl, string weburl1);
    public delegate void CheckIsNoSLHandler(DataGridViewRow row, WebApplication webapp);
    public delegate void CheckLinkWebHandler(DataGridViewRow row, LinkWeb linkweb);
    public delegate void DownLinkMessageHandler(WebApplication webapp);
    public delegate void DingWeiHandler(int type);
    /// <summary>
    /// AddLinkWeb calls this with the index into SeraInfo.LinkWebList and the index of the grid row
    /// to refresh.
    /// </summary>
    public delegate void UpLinkWebHandler(int index, int rowindex);
}
