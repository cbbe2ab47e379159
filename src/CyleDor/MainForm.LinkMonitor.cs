using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ChaojiZhiz.HelpersManager.InvokeHelpers;
using CyleDor.Model;
using CyleDor.EntityManagers;
using Newtonsoft.Json;
using CyleDor;
using CyleDor.Controls;
using SyriMex.BusinessManager;
using System.Diagnostics;
using System.Timers;

namespace CyleDor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 检测
        /// </summary>
        /// <param name="linkweb"></param>
        public void CheckWebLink(DataGridViewRow row,LinkWeb linkweb)
        {

         
            // This runs on a worker thread started with BeginInvoke, so every grid and row change
            // is passed to the UI thread through Invoke. The two link lookups in between run off
            // the UI thread.
            Invoke(new InvokeHandler(() =>
            {
               try
               {
                row.Cells[5].Value = "检测中...";
                row.Cells[5].Style.ForeColor = Color.Blue;
               }
               catch
               {
                   
               }
            }));
            int res1 = WebInfoManager.GetWebLinkIsNoLink(linkweb.MyWebUrl,linkweb.OtherWebUrl);
            int res2 = WebInfoManager.GetWebLinkIsNoLink(linkweb.OtherWebUrl,linkweb.MyWebUrl);

            Invoke(new InvokeHandler(() =>
            {
               try
               {
                row.Cells[5].Value = "检测中...";
                row.Cells[5].Style.ForeColor = Color.Blue;
                string text = "";

                // Order matters: a failure on either side (2) wins over any down-link result. For
                // example, res1 = 0 with res2 = 2 shows "检测失败", not "我方已下链".
                if (res1 == 2||res2==2)
                {
                    text = "检测失败";

                }
                else if(res1 == 1&&res2==1)
                {
                    text = "正常";
                }
                else if(res1 == 0&&res2==0)
                {
                    text = "双方下链";
                    
                }
                else if (res1 == 0)
                {
                    text = "我方已下链";
  
                }
                else if (res2 == 0)
                {
                    text = "对方已下链";                 
                }


                

              
                
                row.Cells[4].Value = "刚刚";
                row.Cells[5].Value = text;
                // Any status other than "正常" is shown in red, including an empty one.
                if (text != "正常")
                {
                    row.Cells[5].Style.ForeColor = Color.Red;
                }
                else
                {
                    row.Cells[5].Style.ForeColor = Color.Black;

                }
                linkweb.CheckTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                linkweb.Statu = text;
                // Biaos = 1 marks the entry as checked, so UpLinkWeb shows the stored Statu
                // instead of starting a new check.
                linkweb.Biaos = 1;
                row.Tag = linkweb;
               }
               catch
               {
                   
               }
               
            }));
        }

        //友链相关
        #region 友链相关

        private void dgvLinkWebList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvLinkWebList.Rows.Count > 0 && e.RowIndex >= 0)
            {
                LinkWeb alink = dgvLinkWebList.Rows[e.RowIndex].Tag as LinkWeb;

                // The "检测中..." text doubles as a busy flag. Editing, re-checking and checking all
                // skip a row that shows it, so one row is not checked twice at once.
                if (e.ColumnIndex == 6 && dgvLinkWebList.Rows[e.RowIndex].Cells[5].Value.ToString() != "检测中...")
                {
                    int linkindex = 0;
                    int linki = 0;
                    // The entry is matched on its four URL and keyword fields, not by reference.
                    // The first match wins.
                    foreach(var item in SeraInfo.LinkWebList)
                    {
                        if (alink.MyWebUrl == item.MyWebUrl && alink.MyKeyWord == item.MyKeyWord && alink.OtherKeyWord == item.OtherKeyWord && alink.OtherWebUrl == item.OtherWebUrl)
                        {
                            linkindex = linki;
                            break;
                        }
                        linki += 1;
                    }

                    new AddLinkWeb() { linkindex = linkindex, rowindex = e.RowIndex, UpBdLinkWeb = UpLinkWeb }.ShowDialog();

                }
                // Column map: 0 is our site URL, 2 is the other site URL, 6 is edit and 7 is
                // delete.
                if (e.ColumnIndex == 7)
                {
                    DialogResult res = MessageBox.Show("确定删除该条内容吗？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (res == DialogResult.OK)
                    {
                        // The list entry is removed before the grid row, while e.RowIndex still
                        // points at the clicked row.
                        SeraInfo.LinkWebList.Remove(alink);
                        dgvLinkWebList.Rows.RemoveAt(e.RowIndex);
                    }
                }
                if (e.ColumnIndex == 0)
                {
                    string url = alink.MyWebUrl;
                    if (!url.Contains("http://") && !url.Contains("https://"))
                    {
                        url = "http://" + url;
                    }
                    System.Diagnostics.Process.Start(url);
                }

                if (e.ColumnIndex == 2)
                {
                    string url = alink.OtherWebUrl;
                    if (!url.Contains("http://") && !url.Contains("https://"))
                    {
                        url = "http://" + url;
                    }
                    System.Diagnostics.Process.Start(url);
                }
            }
           
           
        }
        /// <summary>
        /// AddLinkWeb calls this after an edit. It rebinds the row at rowindex to the list entry at
        /// index and redraws every column.
        /// </summary>
        void UpLinkWeb(int index,int rowindex)
        {
            dgvLinkWebList.Rows[rowindex].Tag = SeraInfo.LinkWebList[index];
            dgvLinkWebList.Rows[rowindex].Cells[0].Value = SeraInfo.LinkWebList[index].MyWebUrl;
            dgvLinkWebList.Rows[rowindex].Cells[1].Value = SeraInfo.LinkWebList[index].MyKeyWord;
            dgvLinkWebList.Rows[rowindex].Cells[2].Value = SeraInfo.LinkWebList[index].OtherWebUrl;
            dgvLinkWebList.Rows[rowindex].Cells[3].Value = SeraInfo.LinkWebList[index].OtherKeyWord;

            // An empty CheckTime shows a blank cell. A CheckTime that cannot be parsed leaves the
            // cell as it was.
            if (SeraInfo.LinkWebList[index].CheckTime == "")
            {
                dgvLinkWebList.Rows[rowindex].Cells[4].Value = "";
            }
            else
            {
                try
                {
                    dgvLinkWebList.Rows[rowindex].Cells[4].Value = GetUpTime(Convert.ToDateTime(SeraInfo.LinkWebList[index].CheckTime));
                }
                catch
                {
                }
            }


            // Biaos = 0 means the entry has not been checked yet. A background check starts, and
            // the cell shows the busy text until it ends.
            if (SeraInfo.LinkWebList[index].Biaos == 0)
            {
                dgvLinkWebList.Rows[rowindex].Cells[5].Value = "检测中...";
                dgvLinkWebList.Rows[rowindex].Cells[5].Style.ForeColor = Color.Blue;
                CheckLinkWebHandler check = new CheckLinkWebHandler(CheckWebLink);
                check.BeginInvoke(dgvLinkWebList.Rows[rowindex], SeraInfo.LinkWebList[index],null,null);
            }
            else
            {
                dgvLinkWebList.Rows[rowindex].Cells[5].Value = SeraInfo.LinkWebList[index].Statu;
            }

            dgvLinkWebList.Rows[rowindex].Cells[6].Value = "修改";
            dgvLinkWebList.Rows[rowindex].Cells[7].Value = "删除";
        }
        

        private void button20_Click(object sender, EventArgs e)
        {
            new AddLinkWeb()
            {
                BdLinkWeb = BdLinkWebList
            }.ShowDialog();
        }

        private void dgvLinkWebList_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvLinkWebList.SelectedRows.Count > 0)
            {
                // All link cells are first reset to the normal blue. Only the current row's links
                // then turn white.
                for (int i = 0; i < dgvLinkWebList.RowCount; i++)
                {
                    DataGridViewLinkCell acell1 = dgvLinkWebList.Rows[i].Cells[0] as DataGridViewLinkCell;
                    acell1.LinkColor = ColorTranslator.FromHtml("#218DE5");
                    DataGridViewLinkCell acell3 = dgvLinkWebList.Rows[i].Cells[2] as DataGridViewLinkCell;
                    acell3.LinkColor = ColorTranslator.FromHtml("#218DE5");
                    DataGridViewLinkCell acell6 = dgvLinkWebList.Rows[i].Cells[6] as DataGridViewLinkCell;
                    acell6.LinkColor = ColorTranslator.FromHtml("#218DE5");
                    DataGridViewLinkCell acell7 = dgvLinkWebList.Rows[i].Cells[7] as DataGridViewLinkCell;
                    acell7.LinkColor = ColorTranslator.FromHtml("#218DE5");
                }

                DataGridViewLinkCell acell = dgvLinkWebList.CurrentRow.Cells[0] as DataGridViewLinkCell;
                acell.LinkColor = Color.White;
                DataGridViewLinkCell acell2 = dgvLinkWebList.CurrentRow.Cells[2] as DataGridViewLinkCell;
                acell2.LinkColor = Color.White;
                DataGridViewLinkCell acell5 = dgvLinkWebList.CurrentRow.Cells[6] as DataGridViewLinkCell;
                acell5.LinkColor = Color.White;
                DataGridViewLinkCell acell8 = dgvLinkWebList.CurrentRow.Cells[7] as DataGridViewLinkCell;
                acell8.LinkColor = Color.White;
            }
            
        }

        private void 重新检测ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (dgvLinkWebList.SelectedRows.Count > 0 && dgvLinkWebList.SelectedRows[0].Cells[5].Value.ToString() != "检测中...")
            {
                int linkindex = SelectLinkweb(dgvLinkWebList.SelectedRows[0].Tag as LinkWeb);

                CheckLinkWebHandler check = new CheckLinkWebHandler(CheckWebLink);
                // The check gets the list entry, not the row's Tag, so the result is written onto
                // the stored entry.
                check.BeginInvoke(dgvLinkWebList.SelectedRows[0],SeraInfo.LinkWebList[linkindex], null, null);
            }
        }
        /// <summary>
        /// Returns the position of the first entry whose four URL and keyword fields equal the
        /// given ones. If nothing matches, it returns the list's count.
        /// </summary>
        public int SelectLinkweb(LinkWeb linkweb)
        {
            int linkindex = 0;
            foreach (var item in SeraInfo.LinkWebList)
            {
                if (item.MyWebUrl == linkweb.MyWebUrl && item.MyKeyWord == linkweb.MyKeyWord && item.OtherKeyWord == linkweb.OtherKeyWord && item.OtherWebUrl == linkweb.OtherWebUrl)
                {
                    break;
                }
                linkindex += 1;
            }
            return linkindex;
        }

        private void 一键全检ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (dgvLinkWebList.Rows.Count > 0)
            {
                foreach (DataGridViewRow row in dgvLinkWebList.Rows)
                {
                    // Rows already being checked are skipped. Every other row starts its own
                    // background check at once, with no limit on how many run together.
                    if (row.Cells[5].Value.ToString() != "检测中...")
                    {
                        int linkindex = SelectLinkweb(row.Tag as LinkWeb);

                        CheckLinkWebHandler check = new CheckLinkWebHandler(CheckWebLink);
                        check.BeginInvoke(row, SeraInfo.LinkWebList[linkindex], null, null);
                    }
                }
            }
        }


        #endregion


        //自己网站和路径相关
        #region 自己网站和路径相关
        private void cmbLanmWebUrlType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The old source is cleared before the new list is bound. Type "0" loads GetMyWeb(0,
            // ...), and any other value loads GetMyWeb(1, ...).
            CmbLanmSelectWebType.DataSource = null;

            if (cmbLanmWebUrlType.SelectedValue.ToString() == "0")
            {
                CmbLanmSelectWebType.DataSource = EntityManager.GetMyWeb(0, mywebList);
                CmbLanmSelectWebType.DisplayMember = "WebAndUrl";
                CmbLanmSelectWebType.ValueMember = "Id";
            }
            else
            {
                CmbLanmSelectWebType.DataSource = EntityManager.GetMyWeb(1, mywebList);
                CmbLanmSelectWebType.DisplayMember = "WebAndUrl";
                CmbLanmSelectWebType.ValueMember = "Id" ;
            }
        }




        #endregion

        //网站按钮
        #region 网站按钮
        private void button22_Click(object sender, EventArgs e)
        {
            new AddWebForm() { WebUrlType = 0, BdWebs = BdMyWebList }.ShowDialog();

        }



        private void button23_Click(object sender, EventArgs e)
        {
            new AddWebForm() { WebUrlType = 1, BdWebs = BdMyLanmList }.ShowDialog();
            // The site list is rebound after the section dialog closes, whatever the dialog's
            // result.
            BdMyWebList();
        }


        private void lblName_Click(object sender, EventArgs e)
        {
            new UserInfoForm() { user = nowuser,cjuser=user }.ShowDialog();
        }


        #endregion

        //导航定位
        #region 导航定位

        public void DingWei(int type)
        {
            //友链
            if (type == 0 || type == 1 || type == 2)
            {
                // Types 0–2 go to pictureBox2, 3–6 to pictureBox3 and 7 to pictureBox4. Any other
                // type changes nothing.
                ChangeShow(pictureBox2);
            }
            //网站
            if (type == 3 || type == 4 || type == 5 || type == 6)
            {
                ChangeShow(pictureBox3);
            }
            //推送记录
            if (type == 7)
            {
                ChangeShow(pictureBox4);
            }
        }
        #endregion

        private void picmainclose_Click(object sender, EventArgs e)
        {
            DialogResult res = MessageBox.Show("确定退出超级友链宝？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (res == DialogResult.OK)
            {
                // The tray icon is hidden before exiting so it does not stay in the notification
                // area after the process ends.
                notifyIcon1.Visible = false;
                Application.Exit();//全部退出
            }
        }

        private void 删除记录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvSucessList.SelectedRows.Count > 0)
            {
                WebApplication webapp = dgvSucessList.SelectedRows[0].Tag as WebApplication;
                // Only records with Statu 5 can be removed. Removing sets Statu to 3 and saves it
                // through UpWebApp; a failed save puts Statu 5 back.
                if (webapp.Statu == 5)
                {
                    webapp.Statu = 3;
                    var res = EntityManager.UpWebApp(webapp, user);
                    // The grid row goes only when the save reports success.
                    if (res)
                    {
                        new ShowChangeForm() { message = "已成功删除" }.ShowDialog();
                        dgvSucessList.Rows.Remove(dgvSucessList.SelectedRows[0]);
                    }
                    else
                    {
                        webapp.Statu = 5;
                    }
                }
                else
                {
                    MessageBox.Show("需已下链记录才能删除");
                }

            }
        }



        private void label21_Click(object sender, EventArgs e)
        {
            WebMessageForm form = new WebMessageForm();
            form.Show();
        }
        private void picmainclose_MouseEnter(object sender, EventArgs e)
        {
            picmainclose.Image = Properties.Resources.mainc1;
        }

        private void picmainclose_MouseLeave(object sender, EventArgs e)
        {
            picmainclose.Image = Properties.Resources.mainc;

        }

        private void picmainmin_MouseEnter(object sender, EventArgs e)
        {
            picmainmin.Image = Properties.Resources.mainm1;
        }

        private void picmainmin_MouseLeave(object sender, EventArgs e)
        {
            picmainmin.Image = Properties.Resources.mainm;
        }

        private void pictureBox7_Click(object sender, EventArgs e)
        {
            WebMessageForm form = new WebMessageForm();
            form.Show();
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The window comes back only on a left double-click while it is minimized.
            if (e.Button == MouseButtons.Left && this.WindowState == FormWindowState.Minimized)
            {
                Show();                                                                //显示窗体
                this.ShowInTaskbar = true;                                             //显示任务栏图标
                this.WindowState = FormWindowState.Normal;                             //窗体状态设置为正常
            }
        }

        private void picmainmin_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult res = MessageBox.Show("确定退出超级友链宝？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (res == DialogResult.OK)
            {
                notifyIcon1.Visible = false;
                Application.Exit();//全部退出
            }
        }

        private void tabPage8_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
