namespace CyleDor
{
    using ChaojiZhiz.HelpersManager.InvokeHelpers;
    using CyleDor.Model;
    using CyleDor.Properties;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Adds a link monitor entry (BdLinkWeb set) or edits the entry at linkindex (UpBdLinkWeb set).
    /// </summary>
    public partial class AddLinkWeb : Form
    {
        /// <summary>
        /// BdLinkWeb must be set when UpBdLinkWeb is null, because the add path calls it without a
        /// check.
        /// </summary>
        public InvokeHandler BdLinkWeb;
        /// <summary>
        /// Read only in edit mode. linkindex must be a valid index into SeraInfo.LinkWebList.
        /// </summary>
        public int linkindex;
        public int rowindex;
        public UpLinkWebHandler UpBdLinkWeb;

        public AddLinkWeb()
        {
            this.InitializeComponent();
        }

        private void AddLinkWeb_Load(object sender, EventArgs e)
        {
            if (this.UpBdLinkWeb != null)
            {
                LinkWeb link = SeraInfo.LinkWebList[this.linkindex];
                this.txtMyWebUrl.Text = link.MyWebUrl;
                this.txtMyKeyWord.Text = link.MyKeyWord;
                this.txtOtherWebUrl.Text = link.OtherWebUrl;
                this.txtOtherKeyWord.Text = link.OtherKeyWord;
                this.label1.Text = "修改链接";
                this.button1.Text = "修改";
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Only the two URLs are required; keywords may be empty. All four values are stored
            // trimmed.
            if (this.txtMyWebUrl.Text.Trim() == "" || this.txtOtherWebUrl.Text.Trim() == "")
            {
                MessageBox.Show("请填写我方网站和对方网站");
            }
            else if (this.UpBdLinkWeb != null)
            {
                // Biaos 0 makes UpBdLinkWeb check the edited entry again.
                LinkWeb link = SeraInfo.LinkWebList[this.linkindex];
                // The entry is changed in place, so its CheckTime and Statu stay as they were.
                this.SetLink(link);
                link.Biaos = 0;
                this.UpBdLinkWeb(this.linkindex, this.rowindex);
                base.Close();
            }
            else
            {
                // A new entry starts unchecked, with Biaos 0 and an empty CheckTime and Statu. It
                // is added to the end of the list before BdLinkWeb runs.
                LinkWeb link = new LinkWeb();
                this.SetLink(link);
                link.Biaos = 0;
                link.CheckTime = "";
                link.Statu = "";
                SeraInfo.LinkWebList.Add(link);
                this.BdLinkWeb();
                base.Close();
            }
        }

        private void SetLink(LinkWeb link)
        {
            link.MyWebUrl = this.txtMyWebUrl.Text.Trim();
            link.MyKeyWord = this.txtMyKeyWord.Text.Trim();
            link.OtherWebUrl = this.txtOtherWebUrl.Text.Trim();
            link.OtherKeyWord = this.txtOtherKeyWord.Text.Trim();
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
            // A left button press in the client area is turned into a press on the caption
            // (WM_NCLBUTTONDOWN with HTCAPTION), so the borderless form can be dragged from
            // anywhere.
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
