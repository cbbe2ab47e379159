/*
 * Part of MainForm: background workers that fetch per-site metrics, plus the context-menu,
 * combo-box and button handlers for the exchange and own-site grids, message popups and socket
 * setup. Each static Get* worker calls one WebInfoManager lookup up to three times, writes the
 * result onto the Web it was given and then increments a shared ThreadNumSum under a lock, so a
 * caller that starts several workers can count how many have finished. The grid handlers read the
 * selected row's Tag and pick one side of a WebApplication, using CheckWebIsNo against the static
 * mywebList. Actions that change an exchange update it through EntityManager, add a message for
 * the other side and send a "yewu|" line over the static socketclient, which IniSocket creates and
 * connects.
 */
using InvokeHelpers = ChaojiZhiz.HelpersManager.InvokeHelpers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using SocketLib;
using System.Threading;
using SyriMex.BusinessManager;
using System.Net.Mail;
using Newtonsoft.Json;
using System.Security.Cryptography;
using CyleDor.EntityManagers;
using CyleDor.Model;


namespace CyleDor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Worker for one metric. It calls Get360SL on TrueUrl up to three times and stops at the
        /// first non-empty answer; if all three are empty it stores 0. For example, answers "" then
        /// "1234" end the loop on the second try and give HsSl = 1234. Num is incremented only
        /// after HsSl has been written, so when the count reaches the number of workers started,
        /// every result is already in place.
        /// </summary>
        public static void GetHsSl(ThreadNumSum threadnum, Web web)
        {
            string str = "0";
            // At most three attempts; a non-empty string ends the loop early and is kept.
            for (int i = 0; i < 3; i++)
            {
                str = WebInfoManager.Get360SL(web.TrueUrl);
                if (str != "")
                {
                    break;
                }
            }
            // Three empty answers in a row become "0", so the conversion below always has a number
            // to parse in that case.
            if (str == "")
            {
                str = "0";
            }
            web.HsSl = Convert.ToInt64(str);
            // Several workers share one ThreadNumSum, so the increment is locked on that object to
            // keep concurrent ++ operations from losing counts.
            lock (threadnum)
            {
                threadnum.Num++;
            }
        }

        /// <summary>
        /// Same retry, fallback and count pattern as GetHsSl, here using BaiduShoulu on TrueUrl and
        /// storing the result as a 64-bit BdSl.
        /// </summary>
        public static void GetBdSl(ThreadNumSum threadnum, Web web)
        {
            string str = "0";
            for (int i = 0; i < 3; i++)
            {
                str = WebInfoManager.BaiduShoulu(web.TrueUrl);
                if (str != "")
                {
                    break;
                }
            }
            if (str == "")
            {
                str = "0";
            }
            web.BdSl = Convert.ToInt64(str);
            lock (threadnum)
            {
                threadnum.Num++;
            }
        }

        /// <summary>
        /// Same pattern with GetAiZhanBRIndex on TrueUrl. The value is stored through
        /// Convert.ToInt32 into AizBr, unlike the Int64 fields filled by the count workers.
        /// </summary>
        public static void GetAizBr(ThreadNumSum threadnum, Web web)
        {
            string str = "0";
            for (int i = 0; i < 3; i++)
            {
                str = WebInfoManager.GetAiZhanBRIndex(web.TrueUrl);
                if (str != "")
                {
                    break;
                }
            }
            if (str == "")
            {
                str = "0";
            }
            web.AizBr = Convert.ToInt32(str);
            lock (threadnum)
            {
                threadnum.Num++;
            }
        }

        /// <summary>
        /// Same pattern with GetZhanZBRIndex on TrueUrl, stored as a 32-bit ZzBr; three empty
        /// answers leave ZzBr at 0.
        /// </summary>
        public static void GetZzBr(ThreadNumSum threadnum, Web web)
        {
            string str = "0";
            for (int i = 0; i < 3; i++)
            {
                str = WebInfoManager.GetZhanZBRIndex(web.TrueUrl);
                if (str != "")
                {
                    break;
                }
            }
            if (str == "")
            {
                str = "0";
            }
            web.ZzBr = Convert.ToInt32(str);
            lock (threadnum)
            {
                threadnum.Num++;
            }
        }

        /// <summary>
        /// Same pattern with GetGooglePR on TrueUrl, stored as a 32-bit GooglePr.
        /// </summary>
        public static void GetGooglePr(ThreadNumSum threadnum, Web web)
        {
            string str = "0";
            for (int i = 0; i < 3; i++)
            {
                str = WebInfoManager.GetGooglePR(web.TrueUrl);
                if (str != "")
                {
                    break;
                }
            }
            if (str == "")
            {
                str = "0";
            }
            web.GooglePr = Convert.ToInt32(str);
            lock (threadnum)
            {
                threadnum.Num++;
            }
        }

        /// <summary>
        /// Same pattern, but this lookup is given web.Url rather than TrueUrl; the result goes to
        /// ExportLink as a 64-bit value.
        /// </summary>
        public static void GetExport(ThreadNumSum threadnum, Web web)
        {
            string str = "0";
            for (int i = 0; i < 3; i++)
            {
                str = WebInfoManager.GetDcLinkIndex(web.Url);
                if (str != "")
                {
                    break;
                }
            }
            if (str == "")
            {
                str = "0";
            }
            web.ExportLink = Convert.ToInt64(str);
            lock (threadnum)
            {
                threadnum.Num++;
            }
        }

        /// <summary>
        /// Integer variant of the worker: GetBaiduSLIsNo is called on web.Url, and the loop retries
        /// only while the answer is 2.
        /// </summary>
        public static void GetIsNoSl(ThreadNumSum threadnum, Web web)
        {
            int num = 0;
            for (int i = 0; i < 3; i++)
            {
                num = WebInfoManager.GetBaiduSLIsNo(web.Url);
                // Any value other than 2 is taken as final. If all three attempts return 2, the
                // loop ends and 2 is what gets stored.
                if (num != 2)
                {
                    break;
                }
            }
            // Stored as returned, with no fallback. For example, 2, 2, 0 stores 0; 2, 2, 2 stores
            // 2.
            web.BdslIsNo = num;
            lock (threadnum)
            {
                threadnum.Num++;
            }
        }

        /// <summary>
        /// Same retry and fallback pattern, using GetBackLinkSum on web.Url and storing the result
        /// in BackLink.
        /// </summary>
        public static void GetBackLink(ThreadNumSum threadnum, Web web)
        {
            string str = "0";
            for (int i = 0; i < 3; i++)
            {
                str = WebInfoManager.GetBackLinkSum(web.Url);
                if (str != "")
                {
                    break;
                }
            }
            if (str == "")
            {
                str = "0";
            }
            web.BackLink = Convert.ToInt64(str);
            lock (threadnum)
            {
                threadnum.Num++;
            }
        }

        
        /// <summary>
        /// Opens the selected exchange partner's site in the default handler. Tab index 1 uses
        /// dgvPassBList with showpasslist2, any other index uses dgvPassZList with showpasslist1.
        /// With no selected row, nothing happens.
        /// </summary>
        private void 打开网站ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (this.tabc3.SelectedIndex != 1)
            {
                if (this.dgvPassZList.SelectedRows.Count > 0)
                {
                    WebApplication webApplication = (WebApplication)this.dgvPassZList.SelectedRows[0].Tag;
                    // The test is negated here: when CheckWebIsNo is false for ZWebId, the Z side
                    // is opened; otherwise the B side. This gives the same choice as the other
                    // handlers, written the other way round.
                    if (!MainForm.CheckWebIsNo(MainForm.mywebList, webApplication.ZWebId))
                    {
                        CyleDor.Model.ShowWebAppInfo showapp = GetShowapp(this.showpasslist1, webApplication.ZWebId);
                        Process.Start(showapp.web.Url);
                    }
                    else
                    {
                        CyleDor.Model.ShowWebAppInfo showapp = GetShowapp(this.showpasslist1, webApplication.BWebId);
                        Process.Start(showapp.web.Url);
                    }
                }
            }
            else if (this.dgvPassBList.SelectedRows.Count > 0)
            {
                WebApplication webApplication = (WebApplication)this.dgvPassBList.SelectedRows[0].Tag;
                if (MainForm.CheckWebIsNo(MainForm.mywebList, webApplication.ZWebId))
                {
                    CyleDor.Model.ShowWebAppInfo showapp = GetShowapp(this.showpasslist2, webApplication.BWebId);
                    Process.Start(showapp.web.Url);
                }
                else
                {
                    CyleDor.Model.ShowWebAppInfo showapp = GetShowapp(this.showpasslist2, webApplication.ZWebId);
                    Process.Start(showapp.web.Url);
                }
            }
        }

        /// <summary>
        /// Opens an external SEO query page with the partner site's TrueUrl appended as the query
        /// value. The grid, show list and side are chosen as in the other pass-list handlers: when
        /// CheckWebIsNo is true for ZWebId the B side is used, otherwise Z.
        /// </summary>
        private void 爱站SEOToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (this.tabc3.SelectedIndex != 1)
            {
                if (this.dgvPassZList.SelectedRows.Count > 0)
                {
                    WebApplication webApplication = (WebApplication)this.dgvPassZList.SelectedRows[0].Tag;
                    if (MainForm.CheckWebIsNo(MainForm.mywebList, webApplication.ZWebId))
                    {
                        CyleDor.Model.ShowWebAppInfo showapp = GetShowapp(this.showpasslist1, webApplication.BWebId);
                        Process.Start("http://seo.chinaz.com/?q=" + showapp.web.TrueUrl);
                    }
                    else
                    {
                        CyleDor.Model.ShowWebAppInfo showapp = GetShowapp(this.showpasslist1, webApplication.ZWebId);
                        Process.Start("http://seo.chinaz.com/?q=" + showapp.web.TrueUrl);
                    }
                }
            }
            else if (this.dgvPassBList.SelectedRows.Count > 0)
            {
                WebApplication webApplication = (WebApplication)this.dgvPassBList.SelectedRows[0].Tag;
                if (MainForm.CheckWebIsNo(MainForm.mywebList, webApplication.ZWebId))
                {
                    CyleDor.Model.ShowWebAppInfo showapp = GetShowapp(this.showpasslist2, webApplication.BWebId);
                    Process.Start("http://seo.chinaz.com/?q=" + showapp.web.TrueUrl);
                }
                else
                {
                    CyleDor.Model.ShowWebAppInfo showapp = GetShowapp(this.showpasslist2, webApplication.ZWebId);
                    Process.Start("http://seo.chinaz.com/?q=" + showapp.web.TrueUrl);
                }
            }
        }

        /// <summary>
        /// Works on the own-site grids rather than the pass lists: tab index 1 of tabc4 reads
        /// dgvMyLanmList, any other index reads dgvMyWebList. It opens a path-style lookup page
        /// built from TrueUrl with a trailing slash.
        /// </summary>
        private void 站长SEO检测ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.tabc4.SelectedIndex != 1)
            {
                if (this.dgvMyWebList.SelectedRows.Count > 0)
                {
                    string trueUrl = ((Web)this.dgvMyWebList.SelectedRows[0].Tag).TrueUrl;
                    Process.Start("http://www.aizhan.com/cha/" + trueUrl + "/");
                }
            }
            else if (this.dgvMyLanmList.SelectedRows.Count > 0)
            {
                string trueUrl = ((Web)this.dgvMyLanmList.SelectedRows[0].Tag).TrueUrl;
                Process.Start("http://www.aizhan.com/cha/" + trueUrl + "/");
            }
        }

        /// <summary>
        /// Same grid selection as the handler above, but it opens the query-string lookup page with
        /// TrueUrl.
        /// </summary>
        private void 爱站SEO检测ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.tabc4.SelectedIndex != 1)
            {
                if (this.dgvMyWebList.SelectedRows.Count > 0)
                {
                    string trueUrl = ((Web)this.dgvMyWebList.SelectedRows[0].Tag).TrueUrl;
                    Process.Start("http://seo.chinaz.com/?q=" + trueUrl);
                }
            }
            else if (this.dgvMyLanmList.SelectedRows.Count > 0)
            {
                string trueUrl = ((Web)this.dgvMyLanmList.SelectedRows[0].Tag).TrueUrl;
                Process.Start("http://seo.chinaz.com/?q=" + trueUrl);
            }
        }

        /// <summary>
        /// Queues a background refresh for every row in the active own-site grid, not only the
        /// selected one, skipping rows already being refreshed and rows refreshed within the last
        /// six hours.
        /// </summary>
        private void 一键更新ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.tabc4.SelectedIndex != 1)
            {
                foreach (DataGridViewRow dataGridViewRow in this.dgvMyWebList.Rows)
                {
                    // The status column is 11 in dgvMyWebList and 9 in dgvMyLanmList. A row whose
                    // status cell holds "更新中..." is skipped, so the same row is not queued twice.
                    if (dataGridViewRow.Cells[11].Value.ToString() != "更新中...")
                    {
                        Web web = (Web)dataGridViewRow.Tag;
                        // Six-hour threshold measured from the Web's UpTime. For example, UpTime
                        // 10:00 and now 15:59 gives 5.98 hours and the row is skipped; at 16:00 it
                        // is exactly 6.0 and the row is queued.
                        if ((DateTime.Now - Convert.ToDateTime(web.UpTime)).TotalHours >= 6.0)
                        {
                            InvokeHelpers.WebUpHandler webUpHandler = UpWebBrData;
                            // BeginInvoke on the delegate runs UpWebBrData asynchronously, so the
                            // loop does not wait. Several rows can refresh at once, and the
                            // refresh method must marshal its own grid updates.
                            webUpHandler.BeginInvoke(dataGridViewRow, web, null, null);
                        }
                    }
                }
            }
            else
            {
                // Lanm-tab branch with the same rules as above, calling UpLanmBrData instead.
                foreach (DataGridViewRow dataGridViewRow in this.dgvMyLanmList.Rows)
                {
                    if (dataGridViewRow.Cells[9].Value.ToString() != "更新中...")
                    {
                        Web web = (Web)dataGridViewRow.Tag;
                        if ((DateTime.Now - Convert.ToDateTime(web.UpTime)).TotalHours >= 6.0)
                        {
                            InvokeHelpers.WebUpHandler webUpHandler = UpLanmBrData;
                            webUpHandler.BeginInvoke(dataGridViewRow, web, null, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies a keyword, not a URL: when CheckWebIsNo is true for ZWebId, Bkeyword is copied,
        /// otherwise Zkeyword. Both grids apply the same rule, and the WebApplication alone
        /// supplies the value without a show-list lookup.
        /// </summary>
        private void 复制关键词ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.tabc3.SelectedIndex != 1)
            {
                if (this.dgvPassZList.SelectedRows.Count > 0)
                {
                    WebApplication webApplication = (WebApplication)this.dgvPassZList.SelectedRows[0].Tag;
                    if (MainForm.CheckWebIsNo(MainForm.mywebList, webApplication.ZWebId))
                    {
                        Clipboard.SetText(webApplication.Bkeyword);
                    }
                    else
                    {
                        Clipboard.SetText(webApplication.Zkeyword);
                    }
                }
            }
            else if (this.dgvPassBList.SelectedRows.Count > 0)
            {
                WebApplication webApplication = (WebApplication)this.dgvPassBList.SelectedRows[0].Tag;
                if (MainForm.CheckWebIsNo(MainForm.mywebList, webApplication.ZWebId))
                {
                    Clipboard.SetText(webApplication.Bkeyword);
                }
                else
                {
                    Clipboard.SetText(webApplication.Zkeyword);
                }
            }
        }

        /// <summary>
        /// Copies the chosen side's TrueUrl to the clipboard. The show list matches the grid, so
        /// showpasslist1 goes with dgvPassZList and showpasslist2 with dgvPassBList.
        /// </summary>
        private void 复制链接ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.tabc3.SelectedIndex != 1)
            {
                if (this.dgvPassZList.SelectedRows.Count > 0)
                {
                    WebApplication webApplication = (WebApplication)this.dgvPassZList.SelectedRows[0].Tag;
                    if (MainForm.CheckWebIsNo(MainForm.mywebList, webApplication.ZWebId))
                    {
                        CyleDor.Model.ShowWebAppInfo showapp = GetShowapp(this.showpasslist1, webApplication.BWebId);
                        Clipboard.SetText(showapp.web.TrueUrl);
                    }
                    else
                    {
                        CyleDor.Model.ShowWebAppInfo showapp = GetShowapp(this.showpasslist1, webApplication.ZWebId);
                        Clipboard.SetText(showapp.web.TrueUrl);
                    }
                }
            }
            else if (this.dgvPassBList.SelectedRows.Count > 0)
            {
                WebApplication webApplication = (WebApplication)this.dgvPassBList.SelectedRows[0].Tag;
                if (MainForm.CheckWebIsNo(MainForm.mywebList, webApplication.ZWebId))
                {
                    CyleDor.Model.ShowWebAppInfo showapp = GetShowapp(this.showpasslist2, webApplication.BWebId);
                    Clipboard.SetText(showapp.web.TrueUrl);
                }
                else
                {
                    CyleDor.Model.ShowWebAppInfo showapp = GetShowapp(this.showpasslist2, webApplication.ZWebId);
                    Clipboard.SetText(showapp.web.TrueUrl);
                }
            }
        }

        /// <summary>
        /// Same side and list selection as the copy-link handler, but copies the UserQQ field of
        /// the found ShowWebAppInfo.
        /// </summary>
        private void 复制QQToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.tabc3.SelectedIndex != 1)
            {
                if (this.dgvPassZList.SelectedRows.Count > 0)
                {
                    WebApplication webApplication = (WebApplication)this.dgvPassZList.SelectedRows[0].Tag;
                    if (MainForm.CheckWebIsNo(MainForm.mywebList, webApplication.ZWebId))
                    {
                        CyleDor.Model.ShowWebAppInfo showapp = GetShowapp(this.showpasslist1, webApplication.BWebId);
                        Clipboard.SetText(showapp.UserQQ);
                    }
                    else
                    {
                        CyleDor.Model.ShowWebAppInfo showapp = GetShowapp(this.showpasslist1, webApplication.ZWebId);
                        Clipboard.SetText(showapp.UserQQ);
                    }
                }
            }
            else if (this.dgvPassBList.SelectedRows.Count > 0)
            {
                WebApplication webApplication = (WebApplication)this.dgvPassBList.SelectedRows[0].Tag;
                if (MainForm.CheckWebIsNo(MainForm.mywebList, webApplication.ZWebId))
                {
                    CyleDor.Model.ShowWebAppInfo showapp = GetShowapp(this.showpasslist2, webApplication.BWebId);
                    Clipboard.SetText(showapp.UserQQ);
                }
                else
                {
                    CyleDor.Model.ShowWebAppInfo showapp = GetShowapp(this.showpasslist2, webApplication.ZWebId);
                    Clipboard.SetText(showapp.UserQQ);
                }
            }
        }

        /// <summary>
        /// Opens the path-style lookup page for the chosen side. This one uses web.Url, where the
        /// query-string handler above uses TrueUrl.
        /// </summary>
        private void 站长SEOToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (this.tabc3.SelectedIndex != 1)
            {
                if (this.dgvPassZList.SelectedRows.Count > 0)
                {
                    WebApplication webApplication = (WebApplication)this.dgvPassZList.SelectedRows[0].Tag;
                    if (MainForm.CheckWebIsNo(MainForm.mywebList, webApplication.ZWebId))
                    {
                        CyleDor.Model.ShowWebAppInfo showapp = GetShowapp(this.showpasslist1, webApplication.BWebId);
                        Process.Start("http://www.aizhan.com/cha/" + showapp.web.Url + "/");
                    }
                    else
                    {
                        CyleDor.Model.ShowWebAppInfo showapp = GetShowapp(this.showpasslist1, webApplication.ZWebId);
                        Process.Start("http://www.aizhan.com/cha/" + showapp.web.Url + "/");
                    }
                }
            }
            else if (this.dgvPassBList.SelectedRows.Count > 0)
            {
                WebApplication webApplication = (WebApplication)this.dgvPassBList.SelectedRows[0].Tag;
                if (MainForm.CheckWebIsNo(MainForm.mywebList, webApplication.ZWebId))
                {
                    CyleDor.Model.ShowWebAppInfo showapp = GetShowapp(this.showpasslist2, webApplication.BWebId);
                    Process.Start("http://www.aizhan.com/cha/" + showapp.web.Url + "/");
                }
                else
                {
                    CyleDor.Model.ShowWebAppInfo showapp = GetShowapp(this.showpasslist2, webApplication.ZWebId);
                    Process.Start("http://www.aizhan.com/cha/" + showapp.web.Url + "/");
                }
            }
        }

        /// <summary>
        /// Ends an exchange: marks it Statu 3 on the server, notifies the other side, confirms, and
        /// removes the row from whichever pass grid it came from.
        /// </summary>
        private void 终止链接交换ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.tabc3.SelectedIndex != 1)
            {
                if (this.dgvPassZList.SelectedRows.Count > 0)
                {
                    WebApplication webApplication = (WebApplication)this.dgvPassZList.SelectedRows[0].Tag;
                    // The status is set on the row's own Tag object before the server call, so the
                    // grid's object holds 3 whether or not the update succeeds.
                    webApplication.Statu = 3;
                    // Every step below runs only when UpWebApp returns true; otherwise only the
                    // failure box is shown and the row stays.
                    if (EntityManager.UpWebApp(webApplication, MainForm.user))
                    {
                        // When CheckWebIsNo is true for ZWebId, a message of type 6 goes from Z to
                        // B and B's owner is signalled; otherwise the roles are reversed. The user
                        // name for the signal is fetched from the server by id.
                        if (MainForm.CheckWebIsNo(MainForm.mywebList, webApplication.ZWebId))
                        {
                            EntityManager.AddMessage(webApplication.ZWebId, webApplication.BWebId, 6);
                            MainForm.socketclient.Send("yewu|" + EntityManager.GetWebById(webApplication.BWebId).UserName);
                        }
                        else
                        {
                            EntityManager.AddMessage(webApplication.BWebId, webApplication.ZWebId, 6);
                            MainForm.socketclient.Send("yewu|" + EntityManager.GetWebById(webApplication.ZWebId).UserName);
                        }
                        new ShowChangeForm
                        {
                            message = "操作成功"
                        }.ShowDialog();
                        // The row is removed after the modal dialog closes and is found again
                        // through SelectedRows[0], so the selection must not change while the
                        // dialog is open.
                        this.dgvPassZList.Rows.Remove(this.dgvPassZList.SelectedRows[0]);
                    }
                    else
                    {
                        MessageBox.Show("终止链接交换失败");
                    }
                }
            }
            else if (this.dgvPassBList.SelectedRows.Count > 0)
            {
                WebApplication webApplication = (WebApplication)this.dgvPassBList.SelectedRows[0].Tag;
                webApplication.Statu = 3;
                if (EntityManager.UpWebApp(webApplication, MainForm.user))
                {
                    if (MainForm.CheckWebIsNo(MainForm.mywebList, webApplication.ZWebId))
                    {
                        EntityManager.AddMessage(webApplication.ZWebId, webApplication.BWebId, 6);
                        MainForm.socketclient.Send("yewu|" + EntityManager.GetWebById(webApplication.BWebId).UserName);
                    }
                    else
                    {
                        EntityManager.AddMessage(webApplication.BWebId, webApplication.ZWebId, 6);
                        MainForm.socketclient.Send("yewu|" + EntityManager.GetWebById(webApplication.ZWebId).UserName);
                    }
                    new ShowChangeForm
                    {
                        message = "操作成功"
                    }.ShowDialog();
                    this.dgvPassBList.Rows.Remove(this.dgvPassBList.SelectedRows[0]);
                }
                else
                {
                    MessageBox.Show("终止链接交换失败");
                }
            }
        }

        /// <summary>
        /// Blacklists the selected site on the first tab page. The two if blocks test different tab
        /// indexes, so at most one runs per click.
        /// </summary>
        private void 添加到黑名单ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Tab index 1 works on dgvLanmList and rebinds it with bindLanmlist after success;
            // index 0 works on dgvWebList and rebinds with bindweblist.
            if (this.tabc1.SelectedIndex == 1 && this.dgvLanmList.SelectedRows.Count > 0)
            {
                Web web = (Web)this.dgvLanmList.SelectedRows[0].Tag;
                Black black = new Black();
                // Only the Id is copied onto a fresh Web, so the Black record carries just the
                // site id and the current user name.
                black.BlackWeb = new Web();
                black.BlackWeb.Id = web.Id;
                black.UserName = MainForm.user.UserName;
                if (EntityManager.AddBlack(black, MainForm.user))
                {
                    new ShowChangeForm
                    {
                        message = "添加成功"
                    }.ShowDialog();
                    // Rebinding reloads the grid from its source, so the blacklisted site's row is
                    // refreshed by the reload rather than removed here.
                    this.bindLanmlist();
                }
                else
                {
                    MessageBox.Show("异常 添加失败");
                }
            }
            if (this.tabc1.SelectedIndex == 0 && this.dgvWebList.SelectedRows.Count > 0)
            {
                Web web = (Web)this.dgvWebList.SelectedRows[0].Tag;
                Black black = new Black();
                black.BlackWeb = new Web();
                black.BlackWeb.Id = web.Id;
                black.UserName = MainForm.user.UserName;
                if (EntityManager.AddBlack(black, MainForm.user))
                {
                    new ShowChangeForm
                    {
                        message = "添加成功"
                    }.ShowDialog();
                    this.bindweblist();
                }
                else
                {
                    MessageBox.Show("异常 添加失败");
                }
            }
        }

        /// <summary>
        /// Opens the blacklist manager modally; the handler returns only after that form is closed.
        /// </summary>
        private void 黑名单管理ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BlackForm BinForm = new BlackForm();
            BinForm.ShowDialog();
        }

        
        /// <summary>
        /// Refills the Z application site filter when the type combo changes. "2" binds dslist, "0"
        /// binds GetMyWeb(0, mywebList), and any other value binds GetMyWeb(1, mywebList).
        /// </summary>
        private void cmbZAppWebUrlType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The old binding is cleared first, so the previous list never stays attached while
            // the new source is chosen.
            this.CmbZAppSelectWebType.DataSource = null;
            // In the "2" branch DisplayMember and ValueMember are not set here, so the members
            // left from the last binding apply to dslist.
            if (this.cmbZAppWebUrlType.SelectedValue.ToString() == "2")
            {
                this.CmbZAppSelectWebType.DataSource = this.dslist;
            }
            else if (this.cmbZAppWebUrlType.SelectedValue.ToString() == "0")
            {
                this.CmbZAppSelectWebType.DataSource = EntityManager.GetMyWeb(0, MainForm.mywebList);
                this.CmbZAppSelectWebType.DisplayMember = "WebAndUrl";
                this.CmbZAppSelectWebType.ValueMember = "Id";
            }
            else
            {
                this.CmbZAppSelectWebType.DataSource = EntityManager.GetMyWeb(1, MainForm.mywebList);
                this.CmbZAppSelectWebType.DisplayMember = "WebAndUrl";
                this.CmbZAppSelectWebType.ValueMember = "Id";
            }
        }

        /// <summary>
        /// Same three-way rebinding as the Z application filter, applied to CmbBAppSelectWebType.
        /// </summary>
        private void cmbBAppWebUrlType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.CmbBAppSelectWebType.DataSource = null;
            if (this.cmbBAppWebUrlType.SelectedValue.ToString() == "2")
            {
                this.CmbBAppSelectWebType.DataSource = this.dslist;
            }
            else if (this.cmbBAppWebUrlType.SelectedValue.ToString() == "0")
            {
                this.CmbBAppSelectWebType.DataSource = EntityManager.GetMyWeb(0, MainForm.mywebList);
                this.CmbBAppSelectWebType.DisplayMember = "WebAndUrl";
                this.CmbBAppSelectWebType.ValueMember = "Id";
            }
            else
            {
                this.CmbBAppSelectWebType.DataSource = EntityManager.GetMyWeb(1, MainForm.mywebList);
                this.CmbBAppSelectWebType.DisplayMember = "WebAndUrl";
                this.CmbBAppSelectWebType.ValueMember = "Id";
            }
        }

        /// <summary>
        /// Same three-way rebinding, applied to the Z pass-list filter CmbZPassSelectWebType.
        /// </summary>
        private void cmbZPassWebUrlType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.CmbZPassSelectWebType.DataSource = null;
            if (this.cmbZPassWebUrlType.SelectedValue.ToString() == "2")
            {
                this.CmbZPassSelectWebType.DataSource = this.dslist;
            }
            else if (this.cmbZPassWebUrlType.SelectedValue.ToString() == "0")
            {
                this.CmbZPassSelectWebType.DataSource = EntityManager.GetMyWeb(0, MainForm.mywebList);
                this.CmbZPassSelectWebType.DisplayMember = "WebAndUrl";
                this.CmbZPassSelectWebType.ValueMember = "Id";
            }
            else
            {
                this.CmbZPassSelectWebType.DataSource = EntityManager.GetMyWeb(1, MainForm.mywebList);
                this.CmbZPassSelectWebType.DisplayMember = "WebAndUrl";
                this.CmbZPassSelectWebType.ValueMember = "Id";
            }
        }

        /// <summary>
        /// Same three-way rebinding, applied to the B pass-list filter CmbBPassSelectWebType.
        /// </summary>
        private void cmbBPassWebUrlType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.CmbBPassSelectWebType.DataSource = null;
            if (this.cmbBPassWebUrlType.SelectedValue.ToString() == "2")
            {
                this.CmbBPassSelectWebType.DataSource = this.dslist;
            }
            else if (this.cmbBPassWebUrlType.SelectedValue.ToString() == "0")
            {
                this.CmbBPassSelectWebType.DataSource = EntityManager.GetMyWeb(0, MainForm.mywebList);
                this.CmbBPassSelectWebType.DisplayMember = "WebAndUrl";
                this.CmbBPassSelectWebType.ValueMember = "Id";
            }
            else
            {
                this.CmbBPassSelectWebType.DataSource = EntityManager.GetMyWeb(1, MainForm.mywebList);
                this.CmbBPassSelectWebType.DisplayMember = "WebAndUrl";
                this.CmbBPassSelectWebType.ValueMember = "Id";
            }
        }

        /// <summary>
        /// Same three-way rebinding, applied to the success-list filter CmbSucessSelectWebType.
        /// </summary>
        private void cmbSucessWebUrlType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.CmbSucessSelectWebType.DataSource = null;
            if (this.cmbSucessWebUrlType.SelectedValue.ToString() == "2")
            {
                this.CmbSucessSelectWebType.DataSource = this.dslist;
            }
            else if (this.cmbSucessWebUrlType.SelectedValue.ToString() == "0")
            {
                this.CmbSucessSelectWebType.DataSource = EntityManager.GetMyWeb(0, MainForm.mywebList);
                this.CmbSucessSelectWebType.DisplayMember = "WebAndUrl";
                this.CmbSucessSelectWebType.ValueMember = "Id";
            }
            else
            {
                this.CmbSucessSelectWebType.DataSource = EntityManager.GetMyWeb(1, MainForm.mywebList);
                this.CmbSucessSelectWebType.DisplayMember = "WebAndUrl";
                this.CmbSucessSelectWebType.ValueMember = "Id";
            }
        }

        /// <summary>
        /// Each of these buttons does nothing but call one rebinding method: BdSunceeApp here, then
        /// BdWebAppBd, BdWebAppZd, BdPassZd and BdPassBd.
        /// </summary>
        private void button16_Click(object sender, EventArgs e)
        {
            this.BdSunceeApp();
        }

        private void button12_Click(object sender, EventArgs e)
        {
            this.BdWebAppBd();
        }

        private void button13_Click(object sender, EventArgs e)
        {
            this.BdWebAppZd();
        }

        private void button14_Click(object sender, EventArgs e)
        {
            this.BdPassZd();
        }

        private void button15_Click(object sender, EventArgs e)
        {
            this.BdPassBd();
        }

        private void dgvPassZList_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Confirms that a link is in place for one exchange row and records it. It uses Invoke for
        /// every grid change, so it is meant to run off the UI thread, and it keeps column 6 as the
        /// row's status cell.
        /// </summary>
        private void CheckIsNoSL(DataGridViewRow row, WebApplication webapp)
        {
            // The status text is set before the slow network check, so the row shows progress
            // while the work runs.
            base.Invoke(new InvokeHelpers.InvokeHandler(delegate
            {
                row.Cells[6].Value = "检测中...";
            }));
            // The first guess takes the Z side as the user's own site from mywebList and the B
            // side as the partner fetched from the server.
            Web web = GetWeb(MainForm.mywebList, webapp.ZWebId);
            Web webById = EntityManager.GetWebById(webapp.BWebId);
            // If the Web got for ZWebId has no UserName, the roles are swapped and the B side is
            // treated as the user's own site.
            if (web.UserName == null || web.UserName == "")
            {
                web = GetWeb(MainForm.mywebList, webapp.BWebId);
                webById = EntityManager.GetWebById(webapp.ZWebId);
            }
            if (web.UserName != null && web.UserName != "")
            {
                // Checks the own site's TrueUrl against the partner's Url. Any false answer, or a
                // missing own site, restores the row's button text and reports failure.
                bool isNoLink = WebInfoManager.GetIsNoLink(web.TrueUrl, webById.Url);
                if (isNoLink)
                {
                    // The exchange is reloaded from the server by Id, so the flags below are set
                    // on fresh data rather than on the row's copy.
                    WebApplication webAppById = EntityManager.GetWebAppById(webapp.Id);
                    // Only the own side's flag is set. Statu becomes 2 when the other side's flag
                    // is already 1; for example, BIsNoSL = 1 with the own site as Z gives ZIsNoSL
                    // = 1 and Statu = 2, while BIsNoSL = 0 leaves Statu unchanged.
                    if (webAppById.ZWebId == web.Id)
                    {
                        webAppById.ZIsNoSL = 1;
                        if (webAppById.BIsNoSL == 1)
                        {
                            webAppById.Statu = 2;
                        }
                    }
                    if (webAppById.BWebId == web.Id)
                    {
                        webAppById.BIsNoSL = 1;
                        if (webAppById.ZIsNoSL == 1)
                        {
                            webAppById.Statu = 2;
                        }
                    }
                    // The message of type 4 and the socket signal to the partner's user are sent
                    // only after the server update succeeds.
                    if (EntityManager.UpWebApp(webAppById, MainForm.user))
                    {
                        new ShowChangeForm
                        {
                            message = "确认上链成功"
                        }.ShowDialog();
                        EntityManager.AddMessage(web.Id, webById.Id, 4);
                        MainForm.socketclient.Send("yewu|" + webById.UserName);
                        // The row is always removed from dgvPassZList, through Invoke because this
                        // method runs off the UI thread.
                        base.Invoke(new InvokeHelpers.InvokeHandler(delegate
                        {
                            this.dgvPassZList.Rows.Remove(row);
                        }));
                    }
                    else
                    {
                        // On a failed update, the status text is restored so the row can be tried
                        // again.
                        base.Invoke(new InvokeHelpers.InvokeHandler(delegate
                        {
                            row.Cells[6].Value = "确认上链";
                        }));
                        MessageBox.Show("确认上链失败");
                    }
                }
                else
                {
                    base.Invoke(new InvokeHelpers.InvokeHandler(delegate
                    {
                        row.Cells[6].Value = "确认上链";
                    }));
                    MessageBox.Show("确认上链失败");
                }
            }
            else
            {
                base.Invoke(new InvokeHelpers.InvokeHandler(delegate
                {
                    row.Cells[6].Value = "确认上链";
                }));
                MessageBox.Show("确认上链失败");
            }
        }

        /// <summary>
        /// Shows a MessageForm non-modally, with a WebMessage whose title and content are fixed
        /// strings.
        /// </summary>
        private void button18_Click(object sender, EventArgs e)
        {
            WebMessage webMessage = new WebMessage();
            webMessage.Title = "换链申请";
            webMessage.Content = "您手动www.baidu.com的换链申请 请速处理";
            new MessageForm
            {
                message = webMessage
            }.Show();
        }

        /// <summary>
        /// Pops up every message returned by GetWebMessageList for the current user with argument
        /// 1. Each one is marked through UpWebMessage before it is shown.
        /// </summary>
        public void AlertMessage()
        {
            try
            {
                List<WebMessage> webMessageList = EntityManager.GetWebMessageList(MainForm.user.UserName, 1);
                foreach (WebMessage message in webMessageList)
                {
                    // Each message is marked before its popup is queued, so if a later step
                    // throws, the messages already handled are not fetched and shown again.
                    EntityManager.UpWebMessage(MainForm.user.UserName, message.Id);
                    // The form is created on the UI thread through Invoke and given DingWei as its
                    // dingweihandler.
                    base.Invoke(new InvokeHelpers.InvokeHandler(delegate
                    {
                        new MessageForm
                        {
                            dingweihandler = this.DingWei,
                            message = message
                        }.Show();
                    }));
                    // A one-second pause between popups, so they appear one by one. With n
                    // messages the method takes about n seconds, which is why it belongs on a
                    // worker thread and not on the UI thread.
                    Thread.Sleep(1000);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Creates the shared socketclient from the SocketIp app setting on a fixed port of 6000,
        /// connects it and logs in with the current user name. The handlers in this file that call
        /// socketclient.Send rely on this assignment.
        /// </summary>
        public void IniSocket()
        {
            try
            {
                string ip = System.Configuration.ConfigurationManager.AppSettings["SocketIp"];
                // The port is fixed here; only the address comes from configuration.
                int port = 6000;
                MainForm.socketclient = new SocketClient(ip, port);
                // Both handlers are attached before Connect, so a message arriving right after the
                // connection is not missed.
                MainForm.socketclient.OnMsgReceived += new SocketClient.ReceiveMsgHandler(this.client_RecInfo);
                MainForm.socketclient.OnSended += new SocketClient.SendCompleted(this.clent_Sended);
                // A successful connect is followed by a login line naming the user. Only then is
                // XintSocket started on a background thread, so that thread does not keep the
                // process alive after the form closes.
                if (MainForm.socketclient.Connect())
                {
                    MainForm.socketclient.Send("login|" + MainForm.user.UserName + "|登录");
                    Thread thread = new Thread(new ThreadStart(this.XintSocket));
                    thread.IsBackground = true;
                    thread.Start();
                }
                else
                {
                    // A failed connect waits 20 seconds and calls IniSocket again. There is no
                    // retry limit, and each retry adds a stack frame; an exception anywhere is
                    // swallowed by the catch, which also ends the retries.
                    Thread.Sleep(20000);
                    this.IniSocket();
                }
            }
            catch
            {
            }
        }
    }
}
