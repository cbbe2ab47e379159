/*
 * Event handlers for the main form: a heartbeat loop on the shared socket client that reconnects
 * when replies stop, a dispatcher for incoming socket text, and click and selection handlers for
 * the form's grids. Grid handlers read the entity stored in each row's Tag, persist status changes
 * or add messages through EntityManager, then send "yewu|" plus the partner's user name over the
 * socket. On receipt, a "yewu" message refreshes ReceiveTime and calls AlertMessage. Slow checks
 * and updates run through delegate BeginInvoke on pool threads and are handed the grid row so they
 * can write their own results into it. Selection handlers repaint link cells so the current row's
 * links turn white.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using ChaojiZhiz.HelpersManager;
using CyleDor.Model;
using CyleDor.EntityManagers;
using Newtonsoft.Json;
using SocketLib;
using Newtonsoft.Json.Converters;
using CyleDor.HelpersManager;
using InvokeHelpers = ChaojiZhiz.HelpersManager.InvokeHelpers;
namespace CyleDor
{
    public partial class MainForm : Form
    {
        #region 掉线处理

        /// <summary>
        /// Heartbeat loop that blocks with two-minute sleeps, so it has to run on its own thread.
        /// Each pass first checks how long ago ReceiveTime was set, then sends "1". The "1" reply
        /// handled in client_RecInfo refreshes ReceiveTime. Leaving the loop, either through a
        /// stale ReceiveTime or a failed send, disconnects and calls IniSocket.
        /// </summary>
        public void XintSocket()
        {
            // A ThreadAbortException is caught on its own and ends the loop quietly, with no
            // reconnect. Any other exception takes the same disconnect-and-reinitialise path as a
            // normal exit.
            try
            {
                while (true)
                {
                    // The 180-second window is longer than one sleep but shorter than two. If the
                    // reply to a heartbeat is lost, the elapsed time reaches about 240 s at the
                    // next check, so a single missed reply is enough to end the loop. Example:
                    // last reply at 0 s, send at 120 s with no answer, check at 240 s, and 240 >
                    // 180 breaks.
                    if ((DateTime.Now - MainForm.socketclient.ReceiveTime).TotalSeconds > 180)
                    {
                        break;
                    }
                    bool issend = socketclient.Send("1");
                    // Send returning false is treated like a stale connection and leaves the loop
                    // without sleeping.
                    if (!issend)
                    {
                        break;
                    }
                    // 120000 ms is two minutes between heartbeats.
                    Thread.Sleep(120000);
                }
            // Disconnect runs before IniSocket, so the old connection is torn down before the new
            // one is set up.
            socketclient.Disconnect();
            IniSocket();
            }
            catch (ThreadAbortException) { }
            catch
            {
                // Any other failure in the loop, for example inside Send, also disconnects and
                // reinitialises.
                socketclient.Disconnect();
                IniSocket();
            }
        }


        public void clent_Sended(bool isno)
        {

        }

        /// <summary>
        /// Sends the same "yewu|" plus user name notification that the grid handlers build inline.
        /// Exceptions are swallowed, so a failed notification never reaches the caller.
        /// </summary>
        public void SendInfo(string username)
        {
            try
            {
                socketclient.Send("yewu|" + username);
            }
            catch { }
        }

        #region 接受信息
        /// <summary>
        /// Dispatches incoming socket text. The checks are separate ifs rather than else-ifs, so
        /// every branch is tested against each message. All exceptions are swallowed, so a
        /// malformed message cannot break the receive handler.
        /// </summary>
        public void client_RecInfo(string message)
        {
            try
            {
                // A "yewu" notification also counts as a sign of life for the heartbeat in
                // XintSocket, and it triggers AlertMessage.
                if (message == "yewu")
                {
                    socketclient.ReceiveTime = DateTime.Now;
                    AlertMessage();
                }
                if (message.Contains("xiaoxi"))
                {
                    string[] mm = message.Split('|');
                }
                // "1" is the heartbeat reply. Refreshing ReceiveTime here is what keeps XintSocket
                // from timing out.
                if (message == "1")
                {
                    socketclient.ReceiveTime = DateTime.Now;
                }
            }
            catch { }
        }

        #endregion

        #endregion

        #region 事件





        /// <summary>
        /// SerHelper.SaveAll runs before Application.Exit, so saved data is written while the
        /// application is still alive.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            SerHelper.SaveAll();
            System.Windows.Forms.Application.Exit();
        }


        #region 已成功下链

        /// <summary>
        /// Opens the partner's site for the selected successful link.
        /// </summary>
        private void 打开网站ToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if(dgvSucessList.SelectedRows.Count>0)
            {
                WebApplication webapp=dgvSucessList.SelectedRows[0].Tag as WebApplication ;
                ShowWebAppInfo partnershowapp=null ;
                // If ZWebId belongs to the user's own sites, the partner is the B side; otherwise
                // the partner is the Z side. Example: ZWebId 5 found in mywebList means the lookup
                // uses BWebId.
                if (CheckWebIsNo(mywebList, webapp.ZWebId))
                {
                    partnershowapp = GetShowapp(showsucesslist, webapp.BWebId);
                }
                else
                {
                    partnershowapp = GetShowapp(showsucesslist,webapp.ZWebId);
                }
                // GetShowapp can return null when no entry matches in showsucesslist. In that case
                // nothing is opened.
                if (partnershowapp != null)
                {
                    System.Diagnostics.Process.Start(partnershowapp.web.Url);
                }

            }
        }

        /// <summary>
        /// Starts a background recheck for the selected successful link.
        /// </summary>
        private void 重新检测ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvSucessList.SelectedRows.Count > 0)
                {
                    try
                    {

                        WebApplication webapp = dgvSucessList.SelectedRows[0].Tag as WebApplication;
                        ShowWebAppInfo myshowapp = null;
                        ShowWebAppInfo partnershowapp = null;
                        // Column 10 holds the status text. Rows already marked "检测中" or "对方已下链"
                        // are skipped, which stops a second check from starting on the same row.
                        if (dgvSucessList.SelectedRows[0].Cells[10].Value.ToString() != "检测中"&&dgvSucessList.SelectedRows[0].Cells[10].Value.ToString() != "对方已下链")
                        {

                            // The status is set before the async call starts, so a repeated click
                            // sees the in-progress text and is ignored.
                            dgvSucessList.SelectedRows[0].Cells[10].Value = "检测中";
                            // Resolves which side is the user's own site and which is the partner,
                            // using the same test as the open-site handler.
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
                            InvokeHelpers.CheckSucessHandler checkhandler = new InvokeHelpers.CheckSucessHandler(CheckSucessStatu);
                            // CheckSucessStatu runs on a pool thread with the row, the partner URL
                            // and the user's own URL. No callback is passed, so any result has to
                            // be written into the row by CheckSucessStatu itself.
                            checkhandler.BeginInvoke(dgvSucessList.SelectedRows[0], partnershowapp.web.Url, myshowapp.web.Url, null, null);
                        }
                    }
                    catch
                    {
                        // A failure in lookup, for example a null partner entry, overwrites the
                        // "检测中" set above with the failure text, so the row does not stay stuck as
                        // in progress.
                        dgvSucessList.SelectedRows[0].Cells[10].Value = "检测失败";
                    }
                }
            }
            catch { }
        }


        #region 一键全检
        /// <summary>
        /// Runs the same recheck as the single-row handler for every row in the success grid. Each
        /// row starts its own background check, so many checks can run at the same time.
        /// </summary>
        private void 一键全检ToolStripMenuItem_Click(object sender, EventArgs e)
        {
                foreach (DataGridViewRow r in dgvSucessList.Rows)
                {
                    // The try sits inside the loop, so a failure on one row marks only that row
                    // and the loop moves on to the next.
                    try
                    {

                        WebApplication webapp = r.Tag as WebApplication;
                        ShowWebAppInfo myshowapp = null;
                        
                        ShowWebAppInfo partnershowapp = null;

                        if (r.Cells[10].Value.ToString() != "检测中" && r.Cells[10].Value.ToString() != "对方已下链")
                        {
                            r.Cells[10].Value = "检测中";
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

                            InvokeHelpers.CheckSucessHandler checkhandler = new InvokeHelpers.CheckSucessHandler(CheckSucessStatu);
                            checkhandler.BeginInvoke(r, partnershowapp.web.Url, myshowapp.web.Url, null, null);
                        }
                    }
                    catch
                    {
                        r.Cells[10].Value = "检测失败";
                    }
                }
        }
        #endregion




        /// <summary>
        /// Opens the down-link dialog modally for the selected application. It is given BdSunceeApp
        /// to rebind the grid and AddDownLinkMessage to record and announce the removal.
        /// </summary>
        private void 我要下链ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvSucessList.SelectedRows.Count > 0)
            {
                WebApplication webapp = dgvSucessList.SelectedRows[0].Tag as WebApplication;
                new DownLinkForm()
                {
                    webapp = webapp ,
                    BdPassInvokeHandler =new InvokeHelpers.InvokeHandler(BdSunceeApp),
                    DownLinkMessaeInvokeHendler = new InvokeHelpers.DownLinkMessageHandler(AddDownLinkMessage)
                }.ShowDialog();
            }
        }

        /// <summary>
        /// Records a type 7 message and notifies the other party. As in the other AddMessage calls
        /// here, the first id is the acting side, which is the user's own site, and the second id
        /// is the partner.
        /// </summary>
        public void AddDownLinkMessage(WebApplication webapp)
        {
            if (CheckWebIsNo(mywebList,webapp.ZWebId))
            {
                EntityManager.AddMessage(webapp.ZWebId, webapp.BWebId, 7);
              Web web= EntityManager.GetWebById(webapp.BWebId);
                // The notification goes to the user who owns the partner site, looked up by its
                // id.
                socketclient.Send("yewu|" + web.UserName);
            }
            else
            {
                EntityManager.AddMessage(webapp.BWebId, webapp.ZWebId, 7);
                   
               Web web= EntityManager.GetWebById(webapp.ZWebId);
                socketclient.Send("yewu|" + web.UserName);
            }
        }

        /// <summary>
        /// Handles link clicks in the success grid. Column 11 holds a contact number used to build
        /// a chat URL, and columns 0 and 1 open site addresses.
        /// </summary>
        private void dgvSucessList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            if (dgvSucessList.Rows.Count > 0 && e.RowIndex >= 0)
            {
                //打开QQ
                if (e.ColumnIndex == 11)
                {
                   
                    System.Diagnostics.Process.Start("http://wpa.qq.com/msgrd?v=1&uin=" + dgvSucessList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString () + "&site=qq&menu=yes");
                }
                //打开自己网站
                if (e.ColumnIndex == 0 || e.ColumnIndex == 1)
                {
                    // For these columns the URL comes from the cell's Tag, not from its displayed
                    // Value.
                    string url = dgvSucessList.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag.ToString();
                    if (url .Contains ("http://") == false && url.Contains("https://") == false)
                    {
                        url = "http://" + url ;
                    }
                    System.Diagnostics.Process.Start(url );
                }
            }
        }

        #endregion
        #region 营销站点
        /// <summary>
        /// Resets link columns 12, 0 and 1 on every row to the shared hex color, then paints the
        /// current row's links white. The current row is taken from CurrentRow, not from
        /// SelectedRows.
        /// </summary>
        private void dgvWebList_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvWebList.SelectedRows.Count > 0)
            {
                for (int i = 0; i < dgvWebList.RowCount; i++)
                {
                    DataGridViewLinkCell qdcell = dgvWebList.Rows[i].Cells[12] as DataGridViewLinkCell;
                    qdcell.LinkColor = System.Drawing.ColorTranslator.FromHtml("#218DE5");

                    DataGridViewLinkCell bholcell = dgvWebList.Rows[i].Cells[0] as DataGridViewLinkCell;
                    bholcell.LinkColor = System.Drawing.ColorTranslator.FromHtml("#218DE5");

                    DataGridViewLinkCell ntypecell = dgvWebList.Rows[i].Cells[1] as DataGridViewLinkCell;
                    ntypecell.LinkColor = System.Drawing.ColorTranslator.FromHtml("#218DE5");
                }
                DataGridViewLinkCell cell = dgvWebList.CurrentRow.Cells[12] as DataGridViewLinkCell;
                cell.LinkColor = System.Drawing.Color.White;

                DataGridViewLinkCell bcell = dgvWebList.CurrentRow.Cells[0] as DataGridViewLinkCell;
                bcell.LinkColor = System.Drawing.Color.White;
                DataGridViewLinkCell tcell = dgvWebList.CurrentRow.Cells[1] as DataGridViewLinkCell;
                tcell.LinkColor = System.Drawing.Color.White;
            }
        }

        /// <summary>
        /// Column 1 opens the TrueUrl of the Web held in the row Tag, with a scheme added if
        /// missing. Column 12 opens ApplyForm modally for that site, together with webtypeList.
        /// </summary>
        private void dgvWebList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvWebList.SelectedRows.Count > 0 && e.RowIndex >= 0)
            {
                if (e.ColumnIndex == 1)
                {
                    string url = (dgvWebList.Rows[e.RowIndex].Tag as Web).TrueUrl;
                    if (url.Contains("http://") == false && url.Contains("https://") == false)
                    {
                        url = "http://" + url;
                    }
                    System.Diagnostics.Process.Start(url);
                }
                if (e.ColumnIndex == 12)
                {
                    new ApplyForm()
                    {
                        web = dgvWebList.Rows[e.RowIndex].Tag as Web,
                        typelist = webtypeList
                    }.ShowDialog();
                }

            }

        }
        #endregion
        #region 栏目管理
        /// <summary>
        /// Same repaint as the site grid, but for this grid's link columns 0, 1 and 10.
        /// </summary>
        private void dgvLanmList_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvLanmList.SelectedRows.Count > 0)
            {
                for (int i = 0; i < dgvLanmList.RowCount; i++)
                {
                    DataGridViewLinkCell bholcell = dgvLanmList.Rows[i].Cells[0] as DataGridViewLinkCell;
                    bholcell.LinkColor = System.Drawing.ColorTranslator.FromHtml("#218DE5");
                    DataGridViewLinkCell ntypecell = dgvLanmList.Rows[i].Cells[1] as DataGridViewLinkCell;
                    ntypecell.LinkColor = System.Drawing.ColorTranslator.FromHtml("#218DE5");
                    DataGridViewLinkCell qdcell = dgvLanmList.Rows[i].Cells[10] as DataGridViewLinkCell;
                    qdcell.LinkColor = System.Drawing.ColorTranslator.FromHtml("#218DE5");
                }
                DataGridViewLinkCell bcell = dgvLanmList.CurrentRow.Cells[0] as DataGridViewLinkCell;
                bcell.LinkColor = System.Drawing.Color.White;
                DataGridViewLinkCell tcell = dgvLanmList.CurrentRow.Cells[1] as DataGridViewLinkCell;
                tcell.LinkColor = System.Drawing.Color.White;
                DataGridViewLinkCell qcell = dgvLanmList.CurrentRow.Cells[10] as DataGridViewLinkCell;
                qcell.LinkColor = System.Drawing.Color.White;
            }
        }

        /// <summary>
        /// Column 1 opens the site's TrueUrl and column 10 opens ApplyForm, the same as the site
        /// grid but with this grid's column layout.
        /// </summary>
        private void dgvLanmList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvLanmList.SelectedRows.Count > 0 && e.RowIndex >= 0)
            {
                if (e.ColumnIndex == 1)
                {

                    string url = (dgvLanmList.Rows[e.RowIndex].Tag as Web).TrueUrl;
                    if (url.Contains("http://") == false && url.Contains("https://") == false)
                    {
                        url = "http://" + url;
                    }
                    System.Diagnostics.Process.Start(url);
                }
                if (e.ColumnIndex == 10)
                {
                    new ApplyForm()
                    {
                        web = dgvLanmList.Rows[e.RowIndex].Tag as Web,
                        typelist = webtypeList
                    }.ShowDialog();
                }

            }
        }

        #endregion

        #region 我的营销
        /// <summary>
        /// Only column 6 is a link in this grid, so it is the only cell repainted.
        /// </summary>
        private void dgvWebZAppList_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvWebZAppList.SelectedRows.Count > 0)
            {

                for (int i = 0; i < dgvWebZAppList.RowCount; i++)
                {

                    DataGridViewLinkCell qxsqcell = dgvWebZAppList.Rows[i].Cells[6] as DataGridViewLinkCell;
                    qxsqcell.LinkColor = System.Drawing.ColorTranslator.FromHtml("#218DE5");
                }

                DataGridViewLinkCell cell = dgvWebZAppList.CurrentRow.Cells[6] as DataGridViewLinkCell;
                cell.LinkColor = System.Drawing.Color.White;

            }
        }

        /// <summary>
        /// Column 6 revokes the user's own application after a confirmation box.
        /// </summary>
        private void dgvWebZAppList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvWebZAppList.SelectedRows.Count > 0 && e.RowIndex >= 0)
            {
                if (e.ColumnIndex == 6)
                {
                    DialogResult rx = MessageBox.Show("确定撤销申请吗？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (rx == DialogResult.OK)
                    {
                        WebApplication webapp = dgvWebZAppList.Rows[e.RowIndex].Tag as WebApplication;
                        // Status 3 is set on the row's application object and then persisted
                        // through UpWebApp together with the current user.
                        webapp.Statu = 3;
                        bool issign = EntityManager.UpWebApp(webapp, user);
                        if (issign == true)
                        {
                            new ShowChangeForm()
                            {
                                message = "撤销成功"
                            }.ShowDialog();
                            // Runs only after a successful update. The applicant side (Z) records
                            // a type 1 message to the B side, and the B site's owner is notified
                            // over the socket.
                            EntityManager.AddMessage(webapp.ZWebId,webapp.BWebId , 1);
                            Web web= EntityManager.GetWebById(webapp.BWebId);
                            socketclient.Send("yewu|" + web.UserName);
                    
                            // The row is removed directly instead of rebinding the grid.
                            dgvWebZAppList.Rows.RemoveAt(e.RowIndex);

                        }
                        else
                        {
                            MessageBox.Show("撤销失败");
                        }
                    }
                }

            }
        }

        #endregion

        #region 我同意的
        /// <summary>
        /// Resets link columns 6 and 7 on every row, then paints the current row's pair white.
        /// </summary>
        private void dgvWebBAppList_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvWebBAppList.SelectedRows.Count > 0)
            {
                for (int i = 0; i < dgvWebBAppList.RowCount; i++)
                {
                    DataGridViewLinkCell qxsqcell = dgvWebBAppList.Rows[i].Cells[6] as DataGridViewLinkCell;
                    qxsqcell.LinkColor = System.Drawing.ColorTranslator.FromHtml("#218DE5");

                    DataGridViewLinkCell qdcell = dgvWebBAppList.Rows[i].Cells[7] as DataGridViewLinkCell;
                    qdcell.LinkColor = System.Drawing.ColorTranslator.FromHtml("#218DE5");
                }

                DataGridViewLinkCell cell = dgvWebBAppList.CurrentRow.Cells[6] as DataGridViewLinkCell;
                cell.LinkColor = System.Drawing.Color.White;
                DataGridViewLinkCell cellq = dgvWebBAppList.CurrentRow.Cells[7] as DataGridViewLinkCell;
                cellq.LinkColor = System.Drawing.Color.White;
                
            }
        }

        /// <summary>
        /// Column 6 rejects an incoming application, and column 7 opens the agree dialog.
        /// </summary>
        private void dgvWebBAppList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvWebBAppList.Rows.Count > 0 && e.RowIndex >= 0)
            {
                if (e.ColumnIndex == 6)
                {
                    DialogResult rx = MessageBox.Show("确定拒绝申请吗？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (rx == DialogResult.OK)
                    {
                        WebApplication webapp = dgvWebBAppList.Rows[e.RowIndex].Tag as WebApplication;
                        // Uses the same status 3 as a revoke. Here the receiving side (B) records
                        // a type 2 message to the applicant (Z) and notifies the applicant's
                        // owner.
                        webapp.Statu = 3;
                        bool issign = EntityManager.UpWebApp(webapp, user);
                        if (issign == true)
                        {
                            EntityManager.AddMessage(webapp.BWebId ,webapp.ZWebId, 2);
                            Web web = EntityManager.GetWebById(webapp.ZWebId );
                            socketclient.Send("yewu|" + web.UserName);
                            // After a rejection the grid is rebuilt through BdWebAppBd, rather
                            // than having the row removed as in the revoke handler.
                            BdWebAppBd();
                        }
                        else
                        {
                            MessageBox.Show("操作失败");
                        }
                    }
                }

                if (e.ColumnIndex == 7)
                {
                    WebApplication webapp = dgvWebBAppList.Rows[e.RowIndex].Tag as WebApplication;
                    // The user's own site is looked up by BWebId, because in this grid the user is
                    // the receiving side. BdWebAppBd is passed so the dialog can refresh the grid.
                    Web web = GetWeb(mywebList, webapp.BWebId);
                    new AgreeForm()
                    {
                        webapp = webapp,
                        web = web,
                        BdWebAppHandler=new InvokeHelpers.InvokeHandler(BdWebAppBd)
                    }.ShowDialog();
                }
            }
        }

        #endregion

        #region 黑名单
        private void 黑名单管理ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            BlackForm z = new BlackForm();
            z.ShowDialog();
        }
        #endregion

        #region 柱链申请通过
        /// <summary>
        /// Resets link columns 5 and 6 on every row, then paints the current row's pair white.
        /// </summary>
        private void dgvPassZList_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvPassZList.SelectedRows.Count > 0)
            {
                for (int i = 0; i < dgvPassZList.RowCount; i++)
                {
                    DataGridViewLinkCell cell = dgvPassZList.Rows[i].Cells[5] as DataGridViewLinkCell;
                    cell.LinkColor = System.Drawing.ColorTranslator.FromHtml("#218DE5");

                    DataGridViewLinkCell gcell = dgvPassZList.Rows[i].Cells[6] as DataGridViewLinkCell;
                    gcell.LinkColor = System.Drawing.ColorTranslator.FromHtml("#218DE5");
                            }
                DataGridViewLinkCell celll = dgvPassZList.CurrentRow.Cells[5] as DataGridViewLinkCell;
                celll.LinkColor = System.Drawing.Color.White;
                DataGridViewLinkCell gcelll = dgvPassZList.CurrentRow.Cells[6] as DataGridViewLinkCell;
                gcelll.LinkColor = System.Drawing.Color.White;

            }

        }

        /// <summary>
        /// Column 5 opens a chat link built from the cell's number, and column 6 starts a
        /// background check of the application.
        /// </summary>
        private void dgvPassZList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvPassZList.Rows.Count > 0 && e.RowIndex >= 0)
            {
                if (e.ColumnIndex == 5)
                {
                    string qq = dgvPassZList.Rows[e.RowIndex].Cells[5].Value.ToString();
                    string url = "http://wpa.qq.com/msgrd?v=1&uin=" + qq + "&site=qq&menu=yes";
                    System.Diagnostics.Process.Start(url);
                }
                if (e.ColumnIndex == 6)
                {
                    WebApplication webapp = dgvPassZList.Rows[e.RowIndex].Tag as WebApplication;
                    // The check is skipped while the cell reads "检测中". Unlike the success-grid
                    // recheck, this handler does not set that text before starting.
                    if (dgvPassZList.Rows[e.RowIndex].Cells[6].Value.ToString() != "检测中")
                    {
                        InvokeHelpers.CheckIsNoSLHandler checkhandler = new InvokeHelpers.CheckIsNoSLHandler(CheckIsNoSL);
                        checkhandler.BeginInvoke(dgvPassZList.Rows[e.RowIndex], webapp, null, null);
                    }
                }
            }
        }
        #endregion

        #region 被链申请通过的
        /// <summary>
        /// Same two-column repaint as the other approved-application grid.
        /// </summary>
        private void dgvPassBList_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvPassBList.SelectedRows.Count > 0)
            {
                for (int i = 0; i < dgvPassBList.RowCount; i++)
                {
                    DataGridViewLinkCell cell = dgvPassBList.Rows[i].Cells[5] as DataGridViewLinkCell;
                    cell.LinkColor = System.Drawing.ColorTranslator.FromHtml("#218DE5");

                    DataGridViewLinkCell gcell = dgvPassBList.Rows[i].Cells[6] as DataGridViewLinkCell;
                    gcell.LinkColor = System.Drawing.ColorTranslator.FromHtml("#218DE5");
                }
                DataGridViewLinkCell celll = dgvPassBList.CurrentRow.Cells[5] as DataGridViewLinkCell;
                celll.LinkColor = System.Drawing.Color.White;
                DataGridViewLinkCell gcelll = dgvPassBList.CurrentRow.Cells[6] as DataGridViewLinkCell;
                gcelll.LinkColor = System.Drawing.Color.White;
            }
        }

        /// <summary>
        /// Only the contact column, 5, responds to clicks here.
        /// </summary>
        private void dgvPassBList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvPassBList.Rows.Count > 0 && e.RowIndex >= 0)
            {
                if (e.ColumnIndex == 5)
                {
                    string qq = dgvPassBList.Rows[e.RowIndex].Cells[5].Value.ToString();
                    string url = "http://wpa.qq.com/msgrd?v=1&uin=" + qq + "&site=qq&menu=yes";
                    System.Diagnostics.Process.Start(url);
                }
            }
        }
        #endregion
        #region 我的站点管理
        /// <summary>
        /// Resets update, edit and delete links in columns 11 to 13 on every row, then paints the
        /// current row's three links white.
        /// </summary>
        private void dgvMyWebList_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvMyWebList.SelectedRows.Count > 0)
            {
                for (int i = 0; i < dgvMyWebList.RowCount; i++)
                {
                    DataGridViewLinkCell qscell = dgvMyWebList.Rows[i].Cells[11] as DataGridViewLinkCell;
                    qscell.LinkColor = System.Drawing.ColorTranslator.FromHtml("#218DE5");

                    DataGridViewLinkCell updatecell = dgvMyWebList.Rows[i].Cells[12] as DataGridViewLinkCell;
                    updatecell.LinkColor = System.Drawing.ColorTranslator.FromHtml("#218DE5");

                    DataGridViewLinkCell deletecell = dgvMyWebList.Rows[i].Cells[13] as DataGridViewLinkCell;
                    deletecell.LinkColor = System.Drawing.ColorTranslator.FromHtml("#218DE5");
                }
                DataGridViewLinkCell cell = dgvMyWebList.CurrentRow.Cells[11] as DataGridViewLinkCell;
                cell.LinkColor = System.Drawing.Color.White;
                DataGridViewLinkCell cellb = dgvMyWebList.CurrentRow.Cells[12] as DataGridViewLinkCell;
                cellb.LinkColor = System.Drawing.Color.White;
                DataGridViewLinkCell cellv = dgvMyWebList.CurrentRow.Cells[13] as DataGridViewLinkCell;
                cellv.LinkColor = System.Drawing.Color.White;
            }
        }

        /// <summary>
        /// Column 11 refreshes site data, column 12 edits the site and column 13 deletes it. The
        /// Web is read from the row Tag before the column is checked.
        /// </summary>
        private void dgvMyWebList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            if (dgvMyWebList.Rows.Count > 0 && e.RowIndex >= 0)
            {
                Web web = dgvMyWebList.Rows[e.RowIndex].Tag as Web;

                if (e.ColumnIndex == 11)
                {
                    // "更新中..." marks an update already running on the row, so a second one is not
                    // started.
                    if (dgvMyWebList.Rows[e.RowIndex].Cells[11].Value.ToString() != "更新中...")
                    {
                        // Updates are throttled to one per site every 6 hours, using UpTime parsed
                        // with Convert.ToDateTime. Example: UpTime 08:00 and now 13:30 gives 5.5
                        // h, which shows the refusal; at 14:00 it is exactly 6 h and the update is
                        // allowed.
                        if ((DateTime.Now - Convert.ToDateTime(web.UpTime)).TotalHours >= 6)
                        {
                            // UpWebBrData runs on a pool thread and receives the row so it can
                            // write its results into it.
                            InvokeHelpers.WebUpHandler webuphandler = new InvokeHelpers.WebUpHandler(UpWebBrData);
                            webuphandler.BeginInvoke(dgvMyWebList.Rows[e.RowIndex], web, null, null);
                        }
                        else
                        {
                            MessageBox.Show("更新失败 每次更新单个站点间隔为6小时");
                        }
                    }
                }
                if (e.ColumnIndex == 12)
                {
                    new AddWebForm()
                    {
                        // WebUrlType 0 is used for this site grid, while the column grid passes 1.
                        // BdMyWebList is given to the dialog so it can rebind the grid after an
                        // edit.
                        WebUrlType = 0,
                        myweb = dgvMyWebList.Rows[e.RowIndex].Tag as Web,
                        BdWebs = new InvokeHelpers.InvokeHandler(this.BdMyWebList)
                    }.ShowDialog();
                }

                if (e.ColumnIndex == 13)
                {
                    DialogResult rx = MessageBox.Show("确定删除该站点吗？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (rx == DialogResult.OK)
                    {
                        // Deleting sets the site's status to 2 and persists it through UpWeb. The
                        // row is removed only if that update reports success.
                        web.Statu = 2;
                        bool issign = EntityManager.UpWeb(web, user);
                        if (issign == true)
                        {
                            new ShowChangeForm()
                            {
                                message = "删除成功"
                            }.ShowDialog();
                            dgvMyWebList.Rows.RemoveAt(e.RowIndex);
                        }
                        else
                            MessageBox.Show("删除失败");
                    }
                }

            }

        }


        #endregion

        #region 我的栏目管理
        /// <summary>
        /// Same update, edit and delete flow as the site grid, shifted to columns 9 to 11. Here the
        /// update column does not check for an update already in progress.
        /// </summary>
        private void dgvMyLanmList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            if (dgvMyLanmList.Rows.Count > 0 && e.RowIndex >= 0)
            {
                Web web = dgvMyLanmList.Rows[e.RowIndex].Tag as Web;
                if (e.ColumnIndex == 9)
                {
                    if ((DateTime.Now - Convert.ToDateTime(web.UpTime)).TotalHours >= 6)
                    {
                        InvokeHelpers.WebUpHandler webuphandler = new InvokeHelpers.WebUpHandler(UpLanmBrData);
                        webuphandler.BeginInvoke(dgvMyLanmList.Rows[e.RowIndex], web, null, null);
                    }
                    else
                    {
                        MessageBox.Show("更新失败 每次更新单个站点间隔为6小时");
                    }
                }
                if (e.ColumnIndex == 10)
                {
                    new AddWebForm()
                    {
                        // WebUrlType 1 and the BdMyLanmList callback set up the edit dialog for
                        // this column grid.
                        WebUrlType = 1,
                        myweb = dgvMyLanmList.Rows[e.RowIndex].Tag as Web,
                        BdWebs = new InvokeHelpers.InvokeHandler(this.BdMyLanmList)
                    }.ShowDialog();
                }
                if (e.ColumnIndex == 11)
                {
                    DialogResult rx = MessageBox.Show("确定删除该站点吗？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (rx == DialogResult.OK)
                    {
                        web.Statu = 2;
                        bool issign = EntityManager.UpWeb(web, user);
                        if (issign == true)
                        {
                            new ShowChangeForm()
                            {
                                message = "删除成功"
                            }.ShowDialog();
                            dgvMyLanmList.Rows.RemoveAt(e.RowIndex);
                        }

                        else
                            MessageBox.Show("删除失败");
                    }
                }

            }

        }

        /// <summary>
        /// Resets link columns 9 to 11 on every row, then paints the current row's three links
        /// white.
        /// </summary>
        private void dgvMyLanmList_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvMyLanmList.SelectedRows.Count > 0)
            {
                for (int i = 0; i < dgvMyLanmList.RowCount; i++)
                {

                    DataGridViewLinkCell qscell = dgvMyLanmList.Rows[i].Cells[9] as DataGridViewLinkCell;
                    qscell.LinkColor = System.Drawing.ColorTranslator.FromHtml("#218DE5");

                    DataGridViewLinkCell updatecell = dgvMyLanmList.Rows[i].Cells[10] as DataGridViewLinkCell;
                    updatecell.LinkColor = System.Drawing.ColorTranslator.FromHtml("#218DE5");

                    DataGridViewLinkCell deletecell = dgvMyLanmList.Rows[i].Cells[11] as DataGridViewLinkCell;
                    deletecell.LinkColor = System.Drawing.ColorTranslator.FromHtml("#218DE5");
                }

                DataGridViewLinkCell cell = dgvMyLanmList.CurrentRow.Cells[9] as DataGridViewLinkCell;
                cell.LinkColor = System.Drawing.Color.White;
                DataGridViewLinkCell cellt = dgvMyLanmList.CurrentRow.Cells[10] as DataGridViewLinkCell;
                cellt.LinkColor = System.Drawing.Color.White;
                DataGridViewLinkCell cellq = dgvMyLanmList.CurrentRow.Cells[11] as DataGridViewLinkCell;
                cellq.LinkColor = System.Drawing.Color.White;
            }
        }

        #endregion

        #region 成功下链

        /// <summary>
        /// Only the contact link in column 11 is recolored in the success grid.
        /// </summary>
        private void dgvSucessList_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvSucessList.SelectedRows.Count > 0)
            {
                for (int i = 0; i < dgvSucessList.RowCount; i++)
                {
                    DataGridViewLinkCell lxwmcell = dgvSucessList.Rows[i].Cells[11] as DataGridViewLinkCell;
                    lxwmcell.LinkColor = System.Drawing.ColorTranslator.FromHtml("#218DE5");
                }
                DataGridViewLinkCell celll = dgvSucessList.CurrentRow.Cells[11] as DataGridViewLinkCell;
                celll.LinkColor = System.Drawing.Color.White;

            }
        }
        #endregion
        #region 链得-导航
        /// <summary>
        /// Rebuilds the link grid from the shared list.
        /// </summary>
        private void button19_Click(object sender, EventArgs e)
        {
            BdLinkWebList();

        }

        /// <summary>
        /// Clears the grid and refills it from SeraInfo.LinkWebList in reverse order, so the last
        /// item in the list shows first. Example: a list of three items fills rows from items 2, 1
        /// and 0.
        /// </summary>
        private void BdLinkWebList()
        {
            dgvLinkWebList.Rows.Clear();
            int index;
            for (int i = SeraInfo.LinkWebList.Count - 1; i >= 0; i--)
            {

                index = dgvLinkWebList.Rows.Add();
                dgvLinkWebList.Rows[index].Cells[0].Value = SeraInfo.LinkWebList[i].MyWebUrl;
                dgvLinkWebList.Rows[index].Cells[1].Value = SeraInfo.LinkWebList[i].MyKeyWord;
                dgvLinkWebList.Rows[index].Cells[2].Value = SeraInfo.LinkWebList[i].OtherWebUrl;
                dgvLinkWebList.Rows[index].Cells[3].Value = SeraInfo.LinkWebList[i].OtherKeyWord;
                // An empty CheckTime gives a blank cell. Otherwise the time is formatted through
                // GetUpTime, and if parsing fails the cell is left empty.
                if (SeraInfo.LinkWebList[i].CheckTime == "")
                {
                    dgvLinkWebList.Rows[index].Cells[4].Value = "";
                }
                else
                {
                    try
                    {
                        dgvLinkWebList.Rows[index].Cells[4].Value = GetUpTime(Convert.ToDateTime(SeraInfo.LinkWebList[i].CheckTime));
                    }
                    catch
                    {

                    }
                }

                // Items with Biaos equal to 0 show "检测中..." and get a background CheckWebLink
                // call. Any other value shows the stored Statu without a new check.
                if (SeraInfo.LinkWebList[i].Biaos == 0)
                {
                    dgvLinkWebList.Rows[index].Cells[5].Value = "检测中...";
                    InvokeHelpers.CheckLinkWebHandler cw = new InvokeHelpers.CheckLinkWebHandler(CheckWebLink);
                    // The row object is passed, not its index, so CheckWebLink writes to that
                    // specific row.
                    cw.BeginInvoke(dgvLinkWebList.Rows[index], SeraInfo.LinkWebList[i], null, null);
                }
                else
                {
                    dgvLinkWebList.Rows[index].Cells[5].Value = SeraInfo.LinkWebList[i].Statu;
                }
                dgvLinkWebList.Rows[index].Cells[6].Value = "修改";
                dgvLinkWebList.Rows[index].Cells[7].Value = "删除";
                // The row Tag keeps the list item so that later handlers can reach it.
                dgvLinkWebList.Rows[index].Tag = SeraInfo.LinkWebList[i];

            }
        }

        #endregion

        #endregion
    }
}
