namespace CyleDor
{
    using CyleDor.EntityManagers;
    using CyleDor.Properties;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The signed-in user's messages, unread ones in bold. A click on a title shows the content and
    /// marks the message read; the checked rows are deleted together.
    /// </summary>
    public partial class WebMessageForm : Form
    {
        public WebMessageForm()
        {
            this.InitializeComponent();
        }

        private void WebMessageForm_Load(object sender, EventArgs e)
        {
            this.BdMessageList();
        }

        // Any statu other than 1 asks for all the user's messages, read or not.
        private void BdMessageList()
        {
            // Cleared first because this also reloads after a delete, and the shown content may
            // belong to a deleted message.
            this.dgvMessageList.Rows.Clear();
            this.lblcontent.Text = "";
            List<WebMessage> list = EntityManager.GetWebMessageList(MainForm.user.UserName, 0);
            foreach (WebMessage message in list)
            {
                // Statu 1 means unread; any other value is shown as read.
                int index = this.dgvMessageList.Rows.Add(false, message.Title, message.MsTime, (message.Statu == 1) ? "未读" : "已读");
                DataGridViewRow row = this.dgvMessageList.Rows[index];
                // The WebMessage rides on the row and is read back by the click and delete
                // handlers.
                row.Tag = message;
                if (message.Statu == 1)
                {
                    row.DefaultCellStyle.Font = new Font(this.dgvMessageList.Font, FontStyle.Bold);
                }
            }
        }

        private void dgvMessageList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row -1 is the header; only the title link column (index 1) opens a message.
            if (e.RowIndex < 0 || e.ColumnIndex != 1)
            {
                return;
            }
            DataGridViewRow row = this.dgvMessageList.Rows[e.RowIndex];
            WebMessage message = (WebMessage) row.Tag;
            this.lblcontent.Text = message.Content;
            // Only unread messages go to the server, and the row changes only if the update
            // succeeds, so a failed one stays bold and is retried on the next click.
            if (message.Statu == 1 && EntityManager.UpWebMessage(MainForm.user.UserName, message.Id))
            {
                message.Statu = 0;
                row.Cells[3].Value = "已读";
                // A null font falls back to the grid's own font.
                row.DefaultCellStyle.Font = null;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Commits a check box still in edit mode; without it the last box ticked would read as
            // unchecked.
            this.dgvMessageList.EndEdit();
            string ids = "";
            foreach (DataGridViewRow row in this.dgvMessageList.Rows)
            {
                if (Convert.ToBoolean(row.Cells[0].Value))
                {
                    // Builds a comma list of ids, e.g. rows 3, 7 and 12 checked give "3,7,12".
                    ids = (ids == "") ? ((WebMessage) row.Tag).Id.ToString() : (ids + "," + ((WebMessage) row.Tag).Id);
                }
            }
            if (ids == "")
            {
                MessageBox.Show("请勾选要删除的消息");
                return;
            }
            if (EntityManager.DeleteWebMessage(ids))
            {
                // Modal, so the list is reloaded only after the confirmation closes.
                new ShowChangeForm { message = "删除成功" }.ShowDialog();
                this.BdMessageList();
            }
            else
            {
                MessageBox.Show("删除失败");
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
