namespace CyleDor
{
    using ChaojiZhiz.HelpersManager.InvokeHelpers;
    using CyleDor.EntityManagers;
    using CyleDor.Model;
    using CyleDor.Properties;
    using System;
    using System.Windows.Forms;

    public partial class DownLinkForm : Form
    {
        public WebApplication webapp;
        public InvokeHandler BdPassInvokeHandler;
        public DownLinkMessageHandler DownLinkMessaeInvokeHendler;

        public DownLinkForm()
        {
            this.InitializeComponent();
        }

        private void btnDownLink_Click(object sender, EventArgs e)
        {
            if (this.txtReasion.Text.Trim() == "")
            {
                MessageBox.Show("请填写下链原因");
                return;
            }
            EntityManager.AddDownLink(new DownLink { WebAppId = this.webapp.Id, UserName = MainForm.user.UserName, Reasion = this.txtReasion.Text.Trim() });
            this.webapp.Statu = 5;
            if (EntityManager.UpWebApp(this.webapp, MainForm.user))
            {
                this.DownLinkMessaeInvokeHendler(this.webapp);
                this.BdPassInvokeHandler();
                base.Close();
            }
            else
            {
                MessageBox.Show("操作失败");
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
