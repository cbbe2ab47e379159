namespace CyleDor
{
    using CyleDor.HelpersManager;
    using CyleDor.Model;
    using SocketLib;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    public partial class MainForm : Form
    {
        /// <summary>
        /// user and nowuser are static, so every MainForm shares them. MainForm_Load reads
        /// user.UserName, so user must be set before the form loads.
        /// </summary>
        public static CjUsers user;
        public static Users nowuser;
        /// <summary>
        /// mywebList is static and holds the user's own sites. CheckWebIsNo reads it to decide
        /// which side of an application is ours, and StopLink reads it through MainForm.mywebList
        /// from a pool thread.
        /// </summary>
        public static List<Web> mywebList = new List<Web>();
        public static SocketClient socketclient;
        private List<WebType> webtypeList = new List<WebType>();
        private List<Users> userList = new List<Users>();
        private List<ShowWebAppInfo> showapplist1 = new List<ShowWebAppInfo>();
        private List<ShowWebAppInfo> showapplist2 = new List<ShowWebAppInfo>();
        private List<ShowWebAppInfo> showpasslist1 = new List<ShowWebAppInfo>();
        private List<ShowWebAppInfo> showpasslist2 = new List<ShowWebAppInfo>();
        private List<ShowWebAppInfo> showsucesslist = new List<ShowWebAppInfo>();
        private List<string> dslist = new List<string>();
        private int isnokspp;
        private int isnolanmkssp;
        private Dictionary<string, string> linktypeList = new Dictionary<string, string>();
        private Dictionary<string, string> brtypeList = new Dictionary<string, string>();
        private Dictionary<string, string> exportList = new Dictionary<string, string>();
        private Dictionary<string, string> onlineList = new Dictionary<string, string>();
        private Dictionary<string, string> weburltypeList = new Dictionary<string, string>();
        private Dictionary<string, string> allweburltypeList = new Dictionary<string, string>();
        private Dictionary<string, string> bdisnoslList = new Dictionary<string, string>();

        public MainForm()
        {
            // Dialogs shown on pool threads (ShowChangeForm in CheckIsNoSL) would otherwise leave a
            // Windows Forms context on those threads, where Mono's web requests then stall.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            this.InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            this.DataInvitial();
            SerHelper.LoadAll();
            // LoadAll can leave LinkWebList null. It is replaced with an empty list so the link
            // page can bind to it and add entries.
            if (SeraInfo.LinkWebList == null)
            {
                SeraInfo.LinkWebList = new List<LinkWeb>();
            }
            this.lblName.Text = user.UserName;
            // pictureBox1 is selected first, which also binds the site list at start.
            this.ChangeShow(this.pictureBox1);
            // Both loops run on background threads, so they do not keep the process alive once the
            // form is gone.
            new Thread(new ThreadStart(this.IniSocket)) { IsBackground = true }.Start();
            new Thread(new ThreadStart(this.AlertMessage)) { IsBackground = true }.Start();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Mono's Application.Exit raises FormClosing but not FormClosed: save here too.
            if (e.CloseReason == CloseReason.ApplicationExitCall)
            {
                SerHelper.SaveAll();
            }
        }

        private void selector_Click(object sender, EventArgs e)
        {
            Control c = (Control) sender;
            // The sender is either the picture itself or a control placed on it, in which case its
            // parent is used. The cast throws if that parent is not a PictureBox.
            this.ChangeShow((c as PictureBox) ?? ((PictureBox) c.Parent));
        }

        /// <summary>
        /// Shows the page of the chosen picture, marks it and loads its lists.
        /// </summary>
        public void ChangeShow(PictureBox pic)
        {
            // pics and pages are paired by position, and the switch below uses the same positions.
            // A new page needs an entry in both arrays and a case.
            PictureBox[] pics = new PictureBox[] { this.pictureBox1, this.pictureBox2, this.pictureBox3, this.pictureBox4, this.pictureBox5, this.pictureBox6 };
            Control[] pages = new Control[] { this.tabc1, this.tabc2, this.tabc3, this.panSucess, this.tabc4, this.panLinkWeb };
            for (int i = 0; i < pics.Length; i++)
            {
                pics[i].BackColor = (pics[i] == pic) ? ColorTranslator.FromHtml("#218DE5") : ColorTranslator.FromHtml("#2B3E50");
                pages[i].Visible = pics[i] == pic;
            }
            // A picture that is not in pics gives -1. Every page is then hidden and no list is
            // loaded.
            switch (Array.IndexOf(pics, pic))
            {
                case 0: this.bindweblist(); break;
                case 1: this.BdWebAppZd(); this.BdWebAppBd(); break;
                case 2: this.BdPassZd(); this.BdPassBd(); break;
                case 3: this.BdSunceeApp(); break;
                case 4: this.BdMyWebList(); this.BdMyLanmList(); break;
                case 5: this.BdLinkWebList(); break;
            }
        }
    }
}
