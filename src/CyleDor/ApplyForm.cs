namespace CyleDor
{
    using CyleDor.EntityManagers;
    using CyleDor.Properties;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class ApplyForm : Form
    {
        public Web web;
        public List<WebType> typelist;

        public ApplyForm()
        {
            this.InitializeComponent();
        }

        private void ApplyForm_Load(object sender, EventArgs e)
        {
            this.lblWebName.Text = "网站名称：" + this.web.Name;
            this.lblWebUrl.Text = "网站地址：" + this.web.Url;
            foreach (WebType type in this.typelist)
            {
                if (type.Id == this.web.WebTypeId)
                {
                    this.lblWebType.Text = "网站分类：" + type.TypeName;
                }
            }
            this.lblWebBr.Text = "爱站权重：" + this.web.AizBr + "    站长权重：" + this.web.ZzBr + "    谷歌Pr：" + this.web.GooglePr;
            this.lblWebSl.Text = "百度收录：" + this.web.BdSl + "    好搜收录：" + this.web.HsSl + "    反链：" + this.web.BackLink + "    外链：" + this.web.ExportLink;
            this.lblSucess.Text = "成功交换：" + EntityManager.GetSucessNum(this.web.Id);
            this.cmbMyWeb.DataSource = EntityManager.GetMyWeb(this.web.WebUrlType, MainForm.mywebList);
            this.cmbMyWeb.DisplayMember = "WebAndUrl";
            this.cmbMyWeb.ValueMember = "Id";
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            int mywebid = Convert.ToInt32(this.cmbMyWeb.SelectedValue);
            if (EntityManager.WebPunishIsNo(mywebid))
            {
                MessageBox.Show("该网站未按时上链，处罚期内不能申请交换");
                return;
            }
            if (this.txtKeyword.Text.Trim() == "")
            {
                MessageBox.Show("请输入关键词");
                return;
            }
            WebApplication webapp = new WebApplication();
            webapp.ZWebId = mywebid;
            webapp.BWebId = this.web.Id;
            webapp.Zkeyword = this.txtKeyword.Text.Trim();
            if (EntityManager.AddWebApplication(webapp, MainForm.user) == "true")
            {
                EntityManager.AddMessage(mywebid, this.web.Id, 0);
                MainForm.socketclient.Send("yewu|" + this.web.UserName);
                new ShowChangeForm { message = "申请成功" }.Show();
                base.Close();
            }
            else
            {
                MessageBox.Show("申请失败");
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
