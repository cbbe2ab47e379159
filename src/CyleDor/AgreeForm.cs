namespace CyleDor
{
    using ChaojiZhiz.HelpersManager.InvokeHelpers;
    using CyleDor.EntityManagers;
    using CyleDor.Properties;
    using System;
    using System.Windows.Forms;

    public partial class AgreeForm : Form
    {
        /// <summary>
        /// webapp, web and BdWebAppHandler must be set before the form is shown. Load reads the
        /// first two, and a successful agree calls the handler.
        /// </summary>
        public WebApplication webapp;
        public Web web;
        public InvokeHandler BdWebAppHandler;
        private Web zweb;

        public AgreeForm()
        {
            this.InitializeComponent();
        }

        private void AgreeForm_Load(object sender, EventArgs e)
        {
            // zweb is the applying site. If no web is found, the next line throws.
            this.zweb = EntityManager.GetWebById(this.webapp.ZWebId);
            this.lblZWeb.Text = "申请网站：" + this.zweb.Name + "(" + this.zweb.Url + ")";
            this.lblZkeyword.Text = "对方关键词：" + this.webapp.Zkeyword;
            this.lblBWeb.Text = "我的网站：" + this.web.Name + "(" + this.web.Url + ")";
        }

        private void btnAgree_Click(object sender, EventArgs e)
        {
            if (this.txtKeyword.Text.Trim() == "")
            {
                MessageBox.Show("请输入关键词");
                return;
            }
            // These fields change in memory before UpWebApp runs. If the update fails, they stay
            // changed while the form remains open.
            this.webapp.Bkeyword = this.txtKeyword.Text.Trim();
            this.webapp.Statu = 1;
            // BdPassZd/BdPassBd count the three days to link up from AppTime.
            this.webapp.AppTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (EntityManager.UpWebApp(this.webapp, MainForm.user))
            {
                // The message and socket notice go out only after the update succeeds. The notice
                // is sent to the applying site's user.
                EntityManager.AddMessage(this.webapp.BWebId, this.webapp.ZWebId, 3);
                MainForm.socketclient.Send("yewu|" + this.zweb.UserName);
                this.BdWebAppHandler();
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
            // Same drag handling as AddLinkWeb: a client press becomes a caption press.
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
