namespace CyleDor
{
    using CyleDor.EntityManagers;
    using CyleDor.Properties;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class BlackForm : Form
    {
        public BlackForm()
        {
            this.InitializeComponent();
        }

        private void BlackForm_Load(object sender, EventArgs e)
        {
            this.BdBlackList();
        }

        private void BdBlackList()
        {
            this.myNetPage1.RecordCount = EntityManager.GetBlackCount(MainForm.user.UserName);
            List<Black> list = EntityManager.GetBlackListByPage(this.myNetPage1.CurrentPageIndex, this.myNetPage1.PageSize, MainForm.user.UserName);
            this.dgvBlackList.Rows.Clear();
            foreach (Black black in list)
            {
                int index = this.dgvBlackList.Rows.Add();
                this.dgvBlackList.Rows[index].Cells[0].Value = black.BlackWeb.Name;
                this.dgvBlackList.Rows[index].Cells[1].Value = black.BlackWeb.Url;
                this.dgvBlackList.Rows[index].Cells[2].Value = black.Time;
                this.dgvBlackList.Rows[index].Cells[3].Value = "删除";
                this.dgvBlackList.Rows[index].Tag = black;
            }
        }

        private void myNetPage1_Bind(object sender, EventArgs e)
        {
            this.BdBlackList();
        }

        private void dgvBlackList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == 3)
            {
                DialogResult rx = MessageBox.Show("确定从黑名单删除该站点吗？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (rx == DialogResult.OK)
                {
                    Black black = this.dgvBlackList.Rows[e.RowIndex].Tag as Black;
                    if (EntityManager.DeleteBack(black.Id, MainForm.user))
                    {
                        new ShowChangeForm { message = "删除成功" }.Show();
                        this.BdBlackList();
                    }
                    else
                    {
                        MessageBox.Show("删除失败");
                    }
                }
            }
        }

        private void picmainclose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void picmainclose_MouseEnter(object sender, EventArgs e)
        {
            this.picmainclose.Image = Resources.mainclose2;
        }

        private void picmainclose_MouseLeave(object sender, EventArgs e)
        {
            this.picmainclose.Image = Resources.mainclose1;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x201)
            {
                m.Msg = 0xa1;
                m.LParam = IntPtr.Zero;
                m.WParam = new IntPtr(2);
            }
            base.WndProc(ref m);
        }
    }
}
