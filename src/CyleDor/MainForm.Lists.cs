/*
 * Fills the main window's paged grids for link-exchange applications and for the user's own sites
 * and columns, and runs the per-row background checks behind them. The grids cover received
 * requests, the two pending-review lists and completed exchanges. Each Bd* method reads its
 * site-type filter, sets the pager's RecordCount, fetches one page of records, resolves every site
 * id on that page in one GetShowWebAppByIds call, caches that result in a form field and rebuilds
 * its grid with the record in each row's Tag. Pager Bind events and refresh buttons just call the
 * matching Bd* method. The context-menu handlers and the Check/Up methods read those cached lists
 * and row Tags later, so they depend on the grid having been bound first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CyleDor.EntityManagers;
using CyleDor.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SocketLib;
using InvokeHelpers = ChaojiZhiz.HelpersManager.InvokeHelpers;
using SyriMex.BusinessManager;
namespace CyleDor
{
    public partial class MainForm : Form
    {
        #region 互换申请表事件
        /// <summary>
        /// 对方申请数据绑定
        /// </summary>
        private void BdWebAppBd()
        {
            // 0 means no site-type filter. The combo's SelectedValue is used only when a real type
            // is picked, not for the "全部" entry or empty text.
            int webtypeid = 0;
            if (CmbBAppSelectWebType.Text != "全部" && CmbBAppSelectWebType.Text != "")
            {
                webtypeid = Convert.ToInt32(CmbBAppSelectWebType.SelectedValue);
            }
            // RecordCount is set before the page fetch so the pager holds the total for this
            // query. Both calls get the same user, flag pair and type id, so the count matches the
            // rows.
            myNetPage4.RecordCount = EntityManager.GetApplicationCount(user.UserName, 0, 1, webtypeid);
            List<WebApplication> Applist = EntityManager.GetWebApplicationByPage(user.UserName, 0, myNetPage4.CurrentPageIndex, myNetPage4.PageSize, 1, webtypeid);
            // Builds a comma list of both site ids of every application on the page, so one lookup
            // covers all rows. For example, (Z=5,B=9) and (Z=7,B=2) give "5,9,7,2", and an empty
            // page gives "".
            string ids = "";
            for (int i = 0; i < Applist.Count; i++)
            {
                if (i == 0)
                {
                    ids += Applist[i].ZWebId + "," + Applist[i].BWebId;
                }
                else
                {
                    ids += "," + Applist[i].ZWebId + "," + Applist[i].BWebId;
                }
            }
            // Kept in showapplist2 because the context-menu handlers look up the selected row's
            // URL in it later.
            showapplist2 = EntityManager.GetShowWebAppByIds(ids);
            dgvWebBAppList.Rows.Clear();
            foreach (WebApplication webapp in Applist)
            {
                int index = dgvWebBAppList.Rows.Add();
                // Column 0 shows the B-side site and column 1 the Z-side site as "name(url)".
                // GetShowapp searches the cached list again for each cell.
                dgvWebBAppList.Rows[index].Cells[0].Value = GetShowapp(showapplist2, webapp.BWebId).web.Name + "(" + GetShowapp(showapplist2, webapp.BWebId).web.Url + ")";
                dgvWebBAppList.Rows[index].Cells[1].Value = GetShowapp(showapplist2, webapp.ZWebId).web.Name + "(" + GetShowapp(showapplist2, webapp.ZWebId).web.Url + ")";
                dgvWebBAppList.Rows[index].Cells[2].Value = webapp.AppTime;
                // A WebUrlType of 1 is shown as 栏目. Otherwise LinkType 0 gives 首页 and any other
                // value 二级域名. Type, success count and online state all come from the Z-side site.
                if (GetShowapp(showapplist2, webapp.ZWebId).web.WebUrlType == 1)
                {
                    dgvWebBAppList.Rows[index].Cells[3].Value = "栏目";
                }
                else
                {
                    dgvWebBAppList.Rows[index].Cells[3].Value = GetShowapp(showapplist2, webapp.ZWebId).web.LinkType == 0 ? "首页" : "二级域名";
                }
                dgvWebBAppList.Rows[index].Cells[4].Value = GetShowapp(showapplist2, webapp.ZWebId).SucessSum;
                // UserIsOnline is compared as a string: only "0" reads 离线, and any other value,
                // null included, shows 在线.
                dgvWebBAppList.Rows[index].Cells[5].Value = GetShowapp(showapplist2, webapp.ZWebId).UserIsOnline == "0" ? "离线" : "在线";
                // Columns 6 and 7 hold action labels. The row Tag keeps the WebApplication so
                // click handlers can recover the record.
                dgvWebBAppList.Rows[index].Cells[6].Value = "拒绝";
                dgvWebBAppList.Rows[index].Cells[7].Value = "通过";
                dgvWebBAppList.Rows[index].Tag = webapp;
            }
        }
        /// <summary>
        /// 对方申请分页事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myNetPage4_Bind(object sender, EventArgs e)
        {
            BdWebAppBd();
        }
        /// <summary>
        /// 我申请的
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myNetPage3_Bind(object sender, EventArgs e)
        {
            BdWebAppZd();
        }
        /// <summary>
        /// 当鼠标在ListView上移动时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvWebBAppList_MouseMove(object sender, MouseEventArgs e)
        {
            // Hit-tests the pointer so that only subitems 7 and 8 show a hand cursor; any other
            // column over an item reverts to the default.
            ListView lv = sender as ListView;
            ListViewHitTestInfo info = lv.HitTest(e.X, e.Y);
            ListViewItem item = info.Item;
            if (item != null)
            {
                bool isLink = false;
                if (item != null)
                {
                    int colIndex = item.SubItems.IndexOf(item.GetSubItemAt(e.X, e.Y));
                    if (colIndex == 7 || colIndex == 8)
                    {
                        isLink = true;
                    }
                }
                if (isLink)
                    this.Cursor = Cursors.Hand;
                else
                    this.Cursor = Cursors.Default;
            }
            else
            {
                // Off any item, the cursor is reset only when it is currently the hand, which
                // leaves other cursors set elsewhere alone.
                if (Cursor == Cursors.Hand)
                    this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the partner site of the selected row in the default browser. On tab 1 it uses the
        /// received grid with its ZWebId looked up in showapplist2. On any other tab it uses
        /// dgvWebZAppList with its BWebId looked up in showapplist1.
        /// </summary>
        private void 打开网站ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (tabc2.SelectedIndex == 1)
            {
                if (dgvWebBAppList.SelectedRows.Count > 0)
                {
                    string weburl = GetShowapp(showapplist2, (dgvWebBAppList.SelectedRows[0].Tag as WebApplication).ZWebId).web.Url;
                    System.Diagnostics.Process.Start(weburl);
                }
            }
            else
            {
                if (dgvWebZAppList.SelectedRows.Count > 0)
                {
                    string weburl = GetShowapp(showapplist1, (dgvWebZAppList.SelectedRows[0].Tag as WebApplication).BWebId).web.Url;
                    System.Diagnostics.Process.Start(weburl);
                }
            }
        }

        /// <summary>
        /// Uses the same row and cache selection as the open-site handler, but passes the partner
        /// URL to an external SEO lookup page in the form ".../cha/&lt;url&gt;/".
        /// </summary>
        private void 爱站SEOToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (tabc2.SelectedIndex == 1)
            {
                if (dgvWebBAppList.SelectedRows.Count > 0)
                {
                    string weburl = GetShowapp(showapplist2, (dgvWebBAppList.SelectedRows[0].Tag as WebApplication).ZWebId).web.Url;
                    System.Diagnostics.Process.Start("http://www.aizhan.com/cha/" + weburl + "/");
                }
            }
            else
            {
                if (dgvWebZAppList.SelectedRows.Count > 0)
                {
                    string weburl = GetShowapp(showapplist1, (dgvWebZAppList.SelectedRows[0].Tag as WebApplication).BWebId).web.Url;
                    System.Diagnostics.Process.Start("http://www.aizhan.com/cha/" + weburl + "/");
                }
            }
        }

        /// <summary>
        /// Uses the same selection rules again, with the partner URL passed as the q query value of
        /// a second SEO lookup page.
        /// </summary>
        private void 站长SEOToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (tabc2.SelectedIndex == 1)
            {
                if (dgvWebBAppList.SelectedRows.Count > 0)
                {
                    string weburl = GetShowapp(showapplist2, (dgvWebBAppList.SelectedRows[0].Tag as WebApplication).ZWebId).web.Url;
                    System.Diagnostics.Process.Start("http://seo.chinaz.com/?q=" + weburl);
                }
            }
            else
            {
                if (dgvWebZAppList.SelectedRows.Count > 0)
                {
                    string weburl = GetShowapp(showapplist1, (dgvWebZAppList.SelectedRows[0].Tag as WebApplication).BWebId).web.Url;
                    System.Diagnostics.Process.Start("http://seo.chinaz.com/?q=" + weburl);
                }
            }
        }
        #endregion

        #region 待审核
        /// <summary>
        /// Refresh button for the pending list on the user's side; it rebinds at the pager's
        /// current page.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            BdPassZd();
        }
        /// <summary>
        /// 待审核申请（我）
        /// </summary>
        private void BdPassZd()
        {
            int webtypeid = 0;
            if (CmbZPassSelectWebType.Text != "全部" && CmbZPassSelectWebType.Text != "")
            {
                webtypeid = Convert.ToInt32(CmbZPassSelectWebType.SelectedValue);
            }

            // Same query shape as the received list, with flags 1 and 0. BdPassBd passes 1 and 1,
            // and BdSunceeApp passes 2 and 0.
            myNetPage6.RecordCount = EntityManager.GetApplicationCount(user.UserName, 1, 0, webtypeid);

            List<WebApplication> Applist = EntityManager.GetWebApplicationByPage(user.UserName, 1, myNetPage6.CurrentPageIndex, myNetPage6.PageSize, 0, webtypeid);
            string ids = "";
            for (int i = 0; i < Applist.Count; i++)
            {
                if (i == 0)
                {
                    ids += Applist[i].ZWebId + "," + Applist[i].BWebId;
                }
                else
                {
                    ids += "," + Applist[i].ZWebId + "," + Applist[i].BWebId;
                }
            }
            // The page's site info is cached in showpasslist1. The id list was built the same way
            // as in BdWebAppBd.
            showpasslist1 = EntityManager.GetShowWebAppByIds(ids);
            dgvPassZList.Rows.Clear();
            foreach (WebApplication webapp in Applist)
            {
                // AppTime is parsed with Convert.ToDateTime, so a value it cannot parse throws out
                // of the whole bind.
                TimeSpan cTime = DateTime.Now - Convert.ToDateTime(webapp.AppTime);
                // Applications three or more whole days old are not listed. For each one, StopLink
                // starts on a pool thread through BeginInvoke so the bind goes on without waiting.
                // A page can therefore show fewer rows than PageSize.
                if (cTime.Days >= 3)
                {
                    InvokeHelpers.StopLinkHandler handler = new InvokeHelpers.StopLinkHandler(StopLink);
                    handler.BeginInvoke(webapp, null, null);
                    continue;
                }
                else
                {
                    ShowWebAppInfo myshowapp;
                    ShowWebAppInfo partnershowapp;
                    // CheckWebIsNo against mywebList decides which side is the user's own site.
                    // This keeps the "mine" and "partner" columns right whichever side sent the
                    // request.
                    if (CheckWebIsNo(mywebList, webapp.ZWebId))
                    {
                        myshowapp = GetShowapp(showpasslist1, webapp.ZWebId);
                        partnershowapp = GetShowapp(showpasslist1, webapp.BWebId);
                    }
                    else
                    {
                        myshowapp = GetShowapp(showpasslist1, webapp.BWebId);
                        partnershowapp = GetShowapp(showpasslist1, webapp.ZWebId);
                    }
                    int index = dgvPassZList.Rows.Add();
                    dgvPassZList.Rows[index].Cells[0].Value = myshowapp.web.Name + "(" + myshowapp.web.Url + ")";
                    dgvPassZList.Rows[index].Cells[1].Value = partnershowapp.web.Name + "(" + partnershowapp.web.Url + ")";
                    // Remaining time counts down from 2 days 23 h 59 min. An elapsed 1 day 5 h 20
                    // min shows 1天18小时39分钟, and an elapsed 2 days 23 h 59 min shows 0天0小时0分钟.
                    int days = 2 - cTime.Days;
                    int hours = 23 - cTime.Hours;
                    int minutes = 59 - cTime.Minutes;
                    dgvPassZList.Rows[index].Cells[2].Value = days + "天" + hours + "小时" + minutes + "分钟";
                    // Link type, online state and the contact value in column 5 are all taken from
                    // the partner's site, not the user's.
                    if (partnershowapp.web.WebUrlType == 1)
                    {
                        dgvPassZList.Rows[index].Cells[3].Value = "栏目";
                    }
                    else
                    {
                        dgvPassZList.Rows[index].Cells[3].Value = partnershowapp.web.LinkType == 0 ? "首页" : "二级域名";
                    }
                    dgvPassZList.Rows[index].Cells[4].Value = partnershowapp.UserIsOnline == "0" ? "离线" : "在线";
                    dgvPassZList.Rows[index].Cells[5].Value = partnershowapp.UserQQ;
                    // The action label goes in column 6, and the Tag keeps the application for the
                    // click handler.
                    dgvPassZList.Rows[index].Cells[6].Value = "确认上链";
                    dgvPassZList.Rows[index].Tag = webapp;
                }
            }
        }

        /// <summary>
        /// Runs on a pool thread when started by the two pending binds. It records a punishment for
        /// the application id, saves the application with Statu 3 and raises the alert. It then
        /// sends "yewu|&lt;username&gt;" through the shared socket client.
        /// </summary>
        private void StopLink(WebApplication webapp)
        {
            EntityManager.AddPunish(webapp.Id);

            webapp.Statu = 3;
            EntityManager.UpWebApp(webapp, user);

            this.AlertMessage();
            // If ZWebId belongs to the user, the message goes to the owner of BWebId; otherwise it
            // goes to the owner of ZWebId. Either way it reaches the counterpart. The owner's
            // UserName is resolved with GetWebById at send time.
            if (CheckWebIsNo(MainForm.mywebList, webapp.ZWebId))
            {
                MainForm.socketclient.Send("yewu|" + EntityManager.GetWebById(webapp.BWebId).UserName);
            }
            else
            {
                MainForm.socketclient.Send("yewu|" + EntityManager.GetWebById(webapp.ZWebId).UserName);
            }
        }
        #endregion

        #region 待对方审核
        /// <summary>
        /// Refresh button for the list waiting on the other party.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            BdPassBd();
        }
        /// <summary>
        /// Mirrors BdPassZd with flags 1 and 1, grid dgvPassBList, cache showpasslist2 and the
        /// action label 等待对方上链.
        /// </summary>
        private void BdPassBd()
        {
            int webtypeid = 0;
            if (CmbBPassSelectWebType.Text != "全部" && CmbBPassSelectWebType.Text != "")
            {
                webtypeid = Convert.ToInt32(CmbBPassSelectWebType.SelectedValue);
            }
            myNetPage5.RecordCount = EntityManager.GetApplicationCount(user.UserName, 1, 1, webtypeid);

            List<WebApplication> Applist = EntityManager.GetWebApplicationByPage(user.UserName, 1, myNetPage5.CurrentPageIndex, myNetPage5.PageSize, 1, webtypeid);

            string ids = "";
            for (int i = 0; i < Applist.Count; i++)
            {
                if (i == 0)
                {
                    ids += Applist[i].ZWebId + "," + Applist[i].BWebId;
                }
                else
                {
                    ids += "," + Applist[i].ZWebId + "," + Applist[i].BWebId;
                }
            }
            showpasslist2 = EntityManager.GetShowWebAppByIds(ids);
            dgvPassBList.Rows.Clear();
            foreach (WebApplication webapp in Applist)
            {
                // Uses the same three-day cut-off as BdPassZd: an expired row starts StopLink
                // asynchronously and is left out of the grid.
                TimeSpan cTime = DateTime.Now - Convert.ToDateTime(webapp.AppTime);
                if (cTime.Days >= 3)
                {
                    InvokeHelpers.StopLinkHandler handler = new InvokeHelpers.StopLinkHandler(StopLink);
                    handler.BeginInvoke(webapp, null, null);
                    continue;
                }
                else
                {
                    ShowWebAppInfo myshowapp;
                    ShowWebAppInfo partnershowapp;
                    // Orients each row to the user's side with CheckWebIsNo, exactly as in
                    // BdPassZd.
                    if (CheckWebIsNo(mywebList, webapp.ZWebId))
                    {
                        myshowapp = GetShowapp(showpasslist2, webapp.ZWebId);
                        partnershowapp = GetShowapp(showpasslist2, webapp.BWebId);
                    }
                    else
                    {
                        myshowapp = GetShowapp(showpasslist2, webapp.BWebId);
                        partnershowapp = GetShowapp(showpasslist2, webapp.ZWebId);
                    }
                    int index = dgvPassBList.Rows.Add();
                    dgvPassBList.Rows[index].Cells[0].Value = myshowapp.web.Name + "(" + myshowapp.web.Url + ")";
                    dgvPassBList.Rows[index].Cells[1].Value = partnershowapp.web.Name + "(" + partnershowapp.web.Url + ")";
                    // The countdown starts from 2天23小时59分钟 and follows the same arithmetic as in
                    // BdPassZd.
                    int days = 2 - cTime.Days;
                    int hours = 23 - cTime.Hours;
                    int minutes = 59 - cTime.Minutes;
                    dgvPassBList.Rows[index].Cells[2].Value = days + "天" + hours + "小时" + minutes + "分钟";
                    if (partnershowapp.web.WebUrlType == 1)
                    {
                        dgvPassBList.Rows[index].Cells[3].Value = "栏目";
                    }
                    else
                    {
                        dgvPassBList.Rows[index].Cells[3].Value = partnershowapp.web.LinkType == 0 ? "首页" : "二级域名";
                    }
                    dgvPassBList.Rows[index].Cells[4].Value = partnershowapp.UserIsOnline == "0" ? "离线" : "在线";
                    dgvPassBList.Rows[index].Cells[5].Value = partnershowapp.UserQQ;
                    dgvPassBList.Rows[index].Cells[6].Value = "等待对方上链";
                    dgvPassBList.Rows[index].Tag = webapp;
                }
            }
        }

        /// <summary>
        /// 待审核分页（我）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myNetPage6_Bind(object sender, EventArgs e)
        {
            BdPassZd();
        }
        /// <summary>
        /// 待审核分页（对方）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myNetPage5_Bind(object sender, EventArgs e)
        {
            BdPassBd();
        }
        #endregion

        #region 交换成功的网站
        /// <summary>
        /// Binds completed exchanges (flags 2 and 0) with no expiry check. Rows are oriented with
        /// CheckWebIsNo as in the pending lists, and site info is cached in showsucesslist.
        /// </summary>
        private void BdSunceeApp()
        {
            int webtypeid = 0;
            if (CmbSucessSelectWebType.Text != "全部" && CmbSucessSelectWebType.Text != "")
            {
                webtypeid = Convert.ToInt32(CmbSucessSelectWebType.SelectedValue);
            }
            myNetPage7.RecordCount = EntityManager.GetApplicationCount(user.UserName, 2, 0, webtypeid);

            List<WebApplication> Applist = EntityManager.GetWebApplicationByPage(user.UserName, 2, myNetPage7.CurrentPageIndex, myNetPage7.PageSize, 0, webtypeid);
            string ids = "";
            for (int i = 0; i < Applist.Count; i++)
            {
                if (i == 0)
                {
                    ids += Applist[i].ZWebId + "," + Applist[i].BWebId;
                }
                else
                {
                    ids += "," + Applist[i].ZWebId + "," + Applist[i].BWebId;
                }
            }
            showsucesslist = EntityManager.GetShowWebAppByIds(ids);
            dgvSucessList.Rows.Clear();

            foreach (WebApplication webapp in Applist)
            {
                ShowWebAppInfo myshowapp;
                ShowWebAppInfo partnershowapp;
                if (CheckWebIsNo(mywebList, webapp.ZWebId))
                {
                    myshowapp = GetShowapp(showsucesslist, webapp.ZWebId);
                    partnershowapp = GetShowapp(showsucesslist, webapp.BWebId);
                }
                else
                {
                    myshowapp = GetShowapp(showsucesslist, webapp.BWebId);
                    partnershowapp = GetShowapp(showsucesslist, webapp.ZWebId);
                }

                int index = dgvSucessList.Rows.Add();
                dgvSucessList.Rows[index].Cells[0].Value = myshowapp.web.Name + "(" + myshowapp.web.Url + ")";
                // The bare URLs go into the cell Tags of columns 0 and 1, so a later link check
                // can read them without parsing "name(url)".
                dgvSucessList.Rows[index].Cells[0].Tag = myshowapp.web.Url;

                dgvSucessList.Rows[index].Cells[1].Value = partnershowapp.web.Name + "(" + partnershowapp.web.Url + ")";
                dgvSucessList.Rows[index].Cells[1].Tag = partnershowapp.web.Url;

                // Columns 2 to 7 show the partner site's stored metrics converted to strings.
                dgvSucessList.Rows[index].Cells[2].Value = partnershowapp.web.BdSl.ToString();

                dgvSucessList.Rows[index].Cells[3].Value = partnershowapp.web.HsSl.ToString();

                dgvSucessList.Rows[index].Cells[4].Value = partnershowapp.web.AizBr.ToString();

                dgvSucessList.Rows[index].Cells[5].Value = partnershowapp.web.ZzBr.ToString();

                dgvSucessList.Rows[index].Cells[6].Value = partnershowapp.web.BackLink.ToString();

                dgvSucessList.Rows[index].Cells[7].Value = partnershowapp.web.ExportLink.ToString();
                // An empty CheckTime shows "--". A value that Convert.ToDateTime cannot parse is
                // caught and also shows "--"; otherwise GetUpTime formats the parsed time.
                if (webapp.CheckTime == "")
                {
                    dgvSucessList.Rows[index].Cells[8].Value = "--";
                }
                else
                {
                    try
                    {
                        dgvSucessList.Rows[index].Cells[8].Value = GetUpTime(Convert.ToDateTime(webapp.CheckTime));
                    }
                    catch
                    {
                        dgvSucessList.Rows[index].Cells[8].Value = "--";
                    }
                }
                dgvSucessList.Rows[index].Cells[9].Value = webapp.AppTime;
                // Statu 5 means the partner took the link down. The cell shows 对方已下链 in orange,
                // with the reason from that application's DownLink record, fetched per row, as its
                // tooltip. Any other status shows 正常.
                if (webapp.Statu == 5)
                {
                    dgvSucessList.Rows[index].Cells[10].Value = "对方已下链";
                    DownLink downlink = EntityManager.GetDownLinkByAppId(webapp.Id);
                    dgvSucessList.Rows[index].Cells[10].ToolTipText = downlink.Reasion;
                    dgvSucessList.Rows[index].Cells[10].Style.ForeColor = ColorTranslator.FromHtml("#FFA500");
                }
                else
                {
                    dgvSucessList.Rows[index].Cells[10].Value = "正常";
                }
                // Column 11 shows the partner's UserQQ value, and the Tag keeps the application
                // for CheckSucessStatu.
                dgvSucessList.Rows[index].Cells[11].Value = partnershowapp.UserQQ;
                dgvSucessList.Rows[index].Tag = webapp;
            }
        }

        /// <summary>
        /// Designed to run off the UI thread, since every cell write goes through this.Invoke. It
        /// asks WebInfoManager.GetIsNoLink about the two URLs, writes the verdict into column 10,
        /// then stamps CheckTime and saves the application taken from the row Tag.
        /// </summary>
        public void CheckSucessStatu(DataGridViewRow row, string weburl,string weburl1)
        {
            try
            {
                bool isno = WebInfoManager.GetIsNoLink(weburl, weburl1);
                // A false result shows the not-found message in red. A true result shows 正常 in
                // blue.
                if (!isno)
                {
                    InvokeHelpers.InvokeHandler handler = delegate()
                    {
                        row.Cells[10].Value = "对方网站未检测到友情链接";
                        row.Cells[10].Style.ForeColor = Color.Red;
                    };
                    this.Invoke(handler);
                }
                else
                {
                    InvokeHelpers.InvokeHandler handler = delegate()
                    {
                        row.Cells[10].Value = "正常";
                        row.Cells[10].Style.ForeColor = ColorTranslator.FromHtml("#218DE5");
                    };
                    this.Invoke(handler);
                }
                // CheckTime is only stamped after the link check returns. Its yyyy-MM-dd HH:mm:ss
                // form is what BdSunceeApp parses back with Convert.ToDateTime.
                WebApplication app = row.Tag as WebApplication;
                app.CheckTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                EntityManager.UpWebApp(app, user);
            }
            catch
            {
                // Any exception from the check, an Invoke or the save ends here and shows 检测失败. If
                // it was thrown before the save, CheckTime stays unchanged.
                InvokeHelpers.InvokeHandler handler = delegate()
                {
                    row.Cells[10].Value = "检测失败";
                };
                this.Invoke(handler);
            }
        }

        private void myNetPage7_Bind(object sender, EventArgs e)
        {
            BdSunceeApp();
        }
        #endregion

        #region 我的网站管理

        /// <summary>
        /// Refresh button for the user's own site list.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            BdMyWebList();
        }
        /// <summary>
        /// 绑定
        /// </summary>
        private void BdMyWebList()
        {
            // Passes 0 as the last argument of both calls. BdMyLanmList passes 1 for the same
            // argument with its own pager.
            myNetPage8.RecordCount = EntityManager.GetWebCountByUserId(user.UserName, 0);
            List<Web> list = EntityManager.GetWebListByUserIdPage(myNetPage8.CurrentPageIndex, myNetPage8.PageSize, user.UserName, 0);
            dgvMyWebList.Rows.Clear();
            foreach (Web web in list)
            {
                int index = dgvMyWebList.Rows.Add();
                // GetTypeNameById turns the stored type id into its display name.
                dgvMyWebList.Rows[index].Cells[0].Value = GetTypeNameById(web.WebTypeId);
                dgvMyWebList.Rows[index].Cells[1].Value = web.Name + "(" + web.Url + ")";
                dgvMyWebList.Rows[index].Cells[2].Value = web.BdSl.ToString();
                dgvMyWebList.Rows[index].Cells[3].Value = web.HsSl.ToString();
                dgvMyWebList.Rows[index].Cells[4].Value = web.AizBr.ToString();
                dgvMyWebList.Rows[index].Cells[5].Value = web.ZzBr.ToString();
                dgvMyWebList.Rows[index].Cells[6].Value = web.GooglePr.ToString();
                dgvMyWebList.Rows[index].Cells[7].Value = web.BackLink.ToString();
                dgvMyWebList.Rows[index].Cells[8].Value = web.ExportLink.ToString();
                dgvMyWebList.Rows[index].Cells[9].Value = web.LinkType == 0 ? "首页" : "二级域名";
                // UpTime goes through Convert.ToDateTime with no guard, so a value it cannot parse
                // throws out of the bind. GetUpTime formats the parsed time for column 10.
                dgvMyWebList.Rows[index].Cells[10].Value = GetUpTime(Convert.ToDateTime(web.UpTime));
                // Columns 11–13 hold action labels. UpWebBrData rewrites columns 10 and 11, so
                // these indices must stay in step with it.
                dgvMyWebList.Rows[index].Cells[11].Value = "更新";
                dgvMyWebList.Rows[index].Cells[12].Value = "修改";
                dgvMyWebList.Rows[index].Cells[13].Value = "删除";
                dgvMyWebList.Rows[index].Tag = web;
            }
        }
        /// <summary>
        /// 分页事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myNetPage8_Bind(object sender, EventArgs e)
        {
            BdMyWebList();
        }
        #endregion

        #region 我的栏目管理
        private void button11_Click(object sender, EventArgs e)
        {
            BdMyLanmList();
        }
        /// <summary>
        /// 绑定
        /// </summary>
        private void BdMyLanmList()
        {
            // Same flow as BdMyWebList, passing 1 and using dgvMyLanmList. This grid shows
            // BdslIsNo (是 for 1, 否 otherwise) in place of the BdSl and HsSl counts, which moves
            // later columns one place left.
            myNetPage9.RecordCount = EntityManager.GetWebCountByUserId(user.UserName, 1);
            List<Web> list = EntityManager.GetWebListByUserIdPage(myNetPage9.CurrentPageIndex, myNetPage9.PageSize, user.UserName, 1);
            dgvMyLanmList.Rows.Clear();
            foreach (Web web in list)
            {
                int index = dgvMyLanmList.Rows.Add();
                dgvMyLanmList.Rows[index].Cells[0].Value = GetTypeNameById(web.WebTypeId);
                dgvMyLanmList.Rows[index].Cells[1].Value = web.Name + "(" + web.Url + ")";
                dgvMyLanmList.Rows[index].Cells[2].Value = web.BdslIsNo == 1 ? "是" : "否";
                dgvMyLanmList.Rows[index].Cells[3].Value = web.AizBr.ToString();
                dgvMyLanmList.Rows[index].Cells[4].Value = web.ZzBr.ToString();
                dgvMyLanmList.Rows[index].Cells[5].Value = web.GooglePr.ToString();
                dgvMyLanmList.Rows[index].Cells[6].Value = web.BackLink.ToString();
                dgvMyLanmList.Rows[index].Cells[7].Value = web.ExportLink.ToString();
                // Column 8 holds the update time and columns 9–11 the action labels. UpLanmBrData
                // writes to columns 8 and 9.
                dgvMyLanmList.Rows[index].Cells[8].Value = GetUpTime(Convert.ToDateTime(web.UpTime));
                dgvMyLanmList.Rows[index].Cells[9].Value = "更新";
                dgvMyLanmList.Rows[index].Cells[10].Value = "修改";
                dgvMyLanmList.Rows[index].Cells[11].Value = "删除";
                dgvMyLanmList.Rows[index].Tag = web;
            }
        }
        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myNetPage9_Bind(object sender, EventArgs e)
        {
            BdMyLanmList();
        }
        #endregion

        #region 网站编辑部分
        /// <summary>
        /// 更新网站的各项数据
        /// </summary>
        /// <param name="row"></param>
        /// <param name="web"></param>
        public void UpWebBrData(DataGridViewRow row, Web web)
        {
            // Runs off the UI thread, with every cell write marshalled through Invoke. It marks
            // the button cell as 更新中..., starts eight metric fetches in parallel on one Web
            // object, waits for them, then saves and refreshes the row. Any exception is
            // swallowed, so the row keeps whatever text it had at that point.
            try
            {
                InvokeHelpers.InvokeHandler handler1 = delegate()
                {
                    row.Cells[11].Value = "更新中...";
                };
                this.Invoke(handler1);

                // All eight fetches get this same ThreadNumSum, and its Num is what the wait loop
                // below watches.
                ThreadNumSum numSum = new ThreadNumSum();
                InvokeHelpers.WebInfoGetHandler hsHandler = new InvokeHelpers.WebInfoGetHandler(GetHsSl);
                hsHandler.BeginInvoke(numSum, web, null, null);
                InvokeHelpers.WebInfoGetHandler bdHandler = new InvokeHelpers.WebInfoGetHandler(GetBdSl);
                bdHandler.BeginInvoke(numSum, web, null, null);
                InvokeHelpers.WebInfoGetHandler aizHandler = new InvokeHelpers.WebInfoGetHandler(GetAizBr);
                aizHandler.BeginInvoke(numSum, web, null, null);
                InvokeHelpers.WebInfoGetHandler zzHandler = new InvokeHelpers.WebInfoGetHandler(GetZzBr);
                zzHandler.BeginInvoke(numSum, web, null, null);
                InvokeHelpers.WebInfoGetHandler googleHandler = new InvokeHelpers.WebInfoGetHandler(GetGooglePr);
                googleHandler.BeginInvoke(numSum, web, null, null);
                InvokeHelpers.WebInfoGetHandler exportHandler = new InvokeHelpers.WebInfoGetHandler(GetExport);
                exportHandler.BeginInvoke(numSum, web, null, null);
                InvokeHelpers.WebInfoGetHandler isNoHandler = new InvokeHelpers.WebInfoGetHandler(GetIsNoSl);
                isNoHandler.BeginInvoke(numSum, web, null, null);
                InvokeHelpers.WebInfoGetHandler linkHandler = new InvokeHelpers.WebInfoGetHandler(GetBackLink);
                linkHandler.BeginInvoke(numSum, web, null, null);
                // The empty loop keeps this thread here until numSum.Num reaches 8, the number of
                // fetches begun above. Only after that is the Web saved.
                while (numSum.Num < 8)
                {

                }
                // UpTime is stamped in the yyyy-MM-dd HH:mm:ss form that BdMyWebList parses back.
                web.UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                bool okup = EntityManager.UpWeb(web, user);
                // On a successful save, columns 2–8 get the new values, column 10 shows 刚刚, the
                // button text is restored and the Tag is replaced with the updated Web. If UpWeb
                // returns false, only the button text is restored and the row keeps its old
                // figures.
                if (okup)
                {
                    InvokeHelpers.InvokeHandler handler = delegate()
                    {
                        row.Cells[2].Value = web.BdSl.ToString();
                        row.Cells[3].Value = web.HsSl.ToString();
                        row.Cells[4].Value = web.AizBr.ToString();
                        row.Cells[5].Value = web.ZzBr.ToString();
                        row.Cells[6].Value = web.GooglePr.ToString();
                        row.Cells[7].Value = web.BackLink.ToString();
                        row.Cells[8].Value = web.ExportLink.ToString();
                        row.Cells[11].Value = "更新";
                        row.Cells[10].Value = "刚刚";
                        row.Tag = web;
                    };
                    this.Invoke(handler);
                }
                else
                {
                    InvokeHelpers.InvokeHandler handler = delegate()
                    {
                        row.Cells[11].Value = "更新";
                    };
                    this.Invoke(handler);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 更新栏目数据
        /// </summary>
        /// <param name="row"></param>
        /// <param name="web"></param>
        public void UpLanmBrData(DataGridViewRow row, Web web)
        {
            // Same flow as UpWebBrData for the column grid, with the button in column 9 and the
            // time in column 8. Exceptions are likewise swallowed.
            try
            {
                InvokeHelpers.InvokeHandler handler1 = delegate()
                {
                    row.Cells[9].Value = "更新中...";
                };
                this.Invoke(handler1);

                // One shared ThreadNumSum again ties the eight fetches to the wait loop below.
                ThreadNumSum numSum = new ThreadNumSum();
                InvokeHelpers.WebInfoGetHandler hsHandler = new InvokeHelpers.WebInfoGetHandler(GetHsSl);
                hsHandler.BeginInvoke(numSum, web, null, null);
                InvokeHelpers.WebInfoGetHandler bdHandler = new InvokeHelpers.WebInfoGetHandler(GetBdSl);
                bdHandler.BeginInvoke(numSum, web, null, null);
                InvokeHelpers.WebInfoGetHandler aizHandler = new InvokeHelpers.WebInfoGetHandler(GetAizBr);
                aizHandler.BeginInvoke(numSum, web, null, null);
                InvokeHelpers.WebInfoGetHandler zzHandler = new InvokeHelpers.WebInfoGetHandler(GetZzBr);
                zzHandler.BeginInvoke(numSum, web, null, null);
                InvokeHelpers.WebInfoGetHandler googleHandler = new InvokeHelpers.WebInfoGetHandler(GetGooglePr);
                googleHandler.BeginInvoke(numSum, web, null, null);
                InvokeHelpers.WebInfoGetHandler exportHandler = new InvokeHelpers.WebInfoGetHandler(GetExport);
                exportHandler.BeginInvoke(numSum, web, null, null);
                InvokeHelpers.WebInfoGetHandler isNoHandler = new InvokeHelpers.WebInfoGetHandler(GetIsNoSl);
                isNoHandler.BeginInvoke(numSum, web, null, null);
                InvokeHelpers.WebInfoGetHandler linkHandler = new InvokeHelpers.WebInfoGetHandler(GetBackLink);
                linkHandler.BeginInvoke(numSum, web, null, null);
                // Waits until numSum.Num reaches 8, matching the eight fetches started above,
                // before stamping and saving.
                while (numSum.Num < 8)
                {

                }
                web.UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                bool okup = EntityManager.UpWeb(web, user);
                if (okup)
                {
                    InvokeHelpers.InvokeHandler handler = delegate()
                    {
                        // Uses the column-grid layout: BdslIsNo as 是/否 in column 2, and the
                        // remaining metrics one column left of where the site grid shows them.
                        // HsSl is not shown.
                        row.Cells[2].Value = web.BdslIsNo == 1 ? "是" : "否";
                        row.Cells[3].Value = web.AizBr.ToString();
                        row.Cells[4].Value = web.ZzBr.ToString();
                        row.Cells[5].Value = web.GooglePr.ToString();
                        row.Cells[6].Value = web.BackLink.ToString();
                        row.Cells[7].Value = web.ExportLink.ToString();
                        row.Cells[8].Value = "刚刚";
                        row.Cells[9].Value = "更新";
                        row.Tag = web;
                    };
                    this.Invoke(handler);
                }
                else
                {
                    // When the save reports false, only the button label is put back.
                    InvokeHelpers.InvokeHandler handler = delegate()
                    {
                        row.Cells[9].Value = "更新";
                    };
                    this.Invoke(handler);
                }
            }
            catch
            {

            }
        }
        #endregion
    }
}
