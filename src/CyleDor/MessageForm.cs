namespace CyleDor
{
    using ChaojiZhiz.HelpersManager.InvokeHelpers;
    using CyleDor.Properties;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Pop-up in the screen's lower right corner for one message. A click on it calls dingweihandler
    /// (when set) with the message type, so the main window shows that page, then closes.
    /// </summary>
    public partial class MessageForm : Form
    {
        public WebMessage message;
        public DingWeiHandler dingweihandler;

        public MessageForm()
        {
            this.InitializeComponent();
        }

        private void MessageForm_Load(object sender, EventArgs e)
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            base.Location = new Point(area.Right - base.Width, area.Bottom - base.Height);
            this.lbltitle.Text = this.message.Title;
            this.lblcontent.Text = this.message.Content;
        }

        private void lblcontent_Click(object sender, EventArgs e)
        {
            if (this.dingweihandler != null)
            {
                this.dingweihandler(this.message.MessageType);
            }
            base.Close();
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
    }
}
