/*
 * Provides a borderless dialog that adds a new website or column entry, or edits an existing one,
 * and saves it through EntityManager. On load it fills the dropdowns from fixed dictionaries and
 * the web type list, then copies the fields of myweb into the controls when one was supplied.
 * Saving builds a Web with a WebLink and a LanmLink from the controls. It calls UpWeb for an edit
 * or AddWeb for a new entry, refreshes MainForm.mywebList, fires BdWebs asynchronously and closes.
 * Callers set myweb, WebUrlType and BdWebs before the form is shown.
 */
namespace CyleDor
{
    using CyleDor.EntityManagers;
    using CyleDor.Properties;
    using ChaojiZhiz.HelpersManager.InvokeHelpers;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class AddWebForm : Form
    {
        /// <summary>
        /// Dropdown source for the column "indexed" choice; its keys "2", "1" and "0" are parsed
        /// into LanmLink.BdSlIsNo on save.
        /// </summary>
        private Dictionary<string, string> bdisnoslList = new Dictionary<string, string>();
        /// <summary>
        /// Shared key/value source for all six weight and PR dropdowns, with keys "0" to "10". Each
        /// dropdown binds it through its own BindingSource.
        /// </summary>
        private Dictionary<string, string> brList = new Dictionary<string, string>();
        /// <summary>
        /// Callback started with BeginInvoke after a successful add or update, just before the form
        /// closes, so it runs asynchronously to the close.
        /// </summary>
        public InvokeHandler BdWebs;
        private Button btnSetWebLinkType;
        private Button button2;
        private Button button3;
        private IContainer components;
        private ComboBox cmbBdisnoList;
        private ComboBox cmbLanmAizBr;
        private ComboBox cmbLanmGooglePr;
        private ComboBox cmbLanmZzbr;
        private ComboBox cmbLinkType;
        private ComboBox cmbWebAizBr;
        private ComboBox cmbWebGooglePr;
        private ComboBox cmbWebType;
        private ComboBox cmbWebZzbr;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Label label1;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label label20;
        private Label label21;
        private Label label22;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label lbllink;
        private Label lblname;
        private Label lblurl;
        /// <summary>
        /// Source for cmbLinkType; its string key is converted to an int for Web.LinkType.
        /// </summary>
        private Dictionary<string, string> linktypeList = new Dictionary<string, string>();
        /// <summary>
        /// Type selections for the column link, handed by reference to WebTypeForm and joined into
        /// LanmLink.TypeIdList on save.
        /// </summary>
        private List<WebType> lanmWebTypeList = new List<WebType>();
        /// <summary>
        /// When set before the form loads, the form runs in edit mode: ShowUp fills the controls
        /// from it, and saving mutates and updates this same object instead of creating a new Web.
        /// </summary>
        public Web myweb;
        private PictureBox picmainclose;
        private TextBox txtKeywords;
        private TextBox txtLanmExport;
        private TextBox txtWebBdsl;
        private TextBox txtWebExport;
        private TextBox txtWebHsSl;
        private TextBox txtWebName;
        private TextBox txtWebUrl;
        /// <summary>
        /// Working entity built on save; it is either myweb itself or a fresh Web.
        /// </summary>
        private Web web;
        private List<WebType> webtypeList;
        private List<WebType> webWebTypeList = new List<WebType>();
        /// <summary>
        /// 0 means a site entry, whose stored Url is the host only; 1 means a column entry, which
        /// changes the labels, hides the link type controls and keeps the full typed URL.
        /// </summary>
        public int WebUrlType;

        public AddWebForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initial must run before ShowUp, because ShowUp sets SelectedValue, and that only matches
        /// once the dropdowns are data-bound.
        /// </summary>
        private void AddWebForm_Load(object sender, EventArgs e)
        {
            this.Initial();
            if (this.WebUrlType == 1)
            {
                this.lblurl.Text = "栏目地址：";
                this.lblname.Text = "栏目名称：";
                this.lbllink.Visible = false;
                this.cmbLinkType.Visible = false;
            }
            this.ShowUp();
        }

        /// <summary>
        /// Passes the list instance, not a copy, so whatever it holds when the dialog returns is
        /// what button3_Click later joins into WebLink.TypeIdList.
        /// </summary>
        private void btnSetWebLinkType_Click(object sender, EventArgs e)
        {
            WebTypeForm form = new WebTypeForm();
            form.webTypeList = this.webWebTypeList;
            form.ShowDialog();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            WebTypeForm form = new WebTypeForm();
            form.webTypeList = this.lanmWebTypeList;
            form.ShowDialog();
        }

        /// <summary>
        /// Save handler. It assembles every field before validating the URL, so an invalid URL
        /// returns with the entity already partly filled.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (this.myweb != null)
            {
                this.web = this.myweb;
            }
            else
            {
                this.web = new Web();
            }
            // Each non-empty line becomes one keyword joined with commas, so "a\r\nb" gives "a,b".
            // If the box has no lines, KeyWords keeps its previous value.
            string[] strArray = this.txtKeywords.Text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < strArray.Length; i++)
            {
                if (i == 0)
                {
                    this.web.KeyWords = strArray[i];
                }
                else
                {
                    this.web.KeyWords = this.web.KeyWords + "," + strArray[i];
                }
            }
            LanmLink lanmLink = new LanmLink();
            lanmLink.AizBr = Convert.ToInt32(this.cmbLanmAizBr.SelectedValue);
            lanmLink.BdSlIsNo = Convert.ToInt32(this.cmbBdisnoList.SelectedValue);
            // Any non-numeric or empty text, for example "", makes Convert throw, and the value
            // falls back to 0.
            try
            {
                lanmLink.ExportLink = Convert.ToInt64(this.txtLanmExport.Text.Trim());
            }
            catch
            {
                lanmLink.ExportLink = 0L;
            }
            lanmLink.GooglePr = Convert.ToInt32(this.cmbLanmGooglePr.SelectedValue);
            lanmLink.TypeIdList = "";
            // Joins the selected type ids with commas, so ids 3 and 7 give "3,7", and an empty
            // list gives "".
            for (int j = 0; j < this.lanmWebTypeList.Count; j++)
            {
                if (j == 0)
                {
                    lanmLink.TypeIdList = lanmLink.TypeIdList + this.lanmWebTypeList[j].Id.ToString();
                }
                else
                {
                    lanmLink.TypeIdList = lanmLink.TypeIdList + "," + this.lanmWebTypeList[j].Id.ToString();
                }
            }
            lanmLink.ZzBr = Convert.ToInt32(this.cmbLanmZzbr.SelectedValue);
            this.web.LanmLink = lanmLink;
            this.web.LinkType = Convert.ToInt32(this.cmbLinkType.SelectedValue);
            this.web.Name = this.txtWebName.Text.Trim();
            this.web.TrueUrl = this.txtWebUrl.Text.Trim();
            if (!this.web.TrueUrl.Contains("http://") && !this.web.TrueUrl.Contains("https://"))
            {
                this.web.TrueUrl = "http://" + this.web.TrueUrl;
            }
            Uri uri;
            if (!Uri.TryCreate(this.web.TrueUrl, UriKind.Absolute, out uri))
            {
                MessageBox.Show("请输入正确的网址");
                return;
            }
            // Keeps only the host; from the example above, TrueUrl becomes "example.com".
            this.web.TrueUrl = uri.Host;
            if (this.WebUrlType == 0)
            {
                this.web.Url = this.web.TrueUrl;
            }
            else
            {
                this.web.Url = this.txtWebUrl.Text.Trim();
            }
            this.web.UserName = MainForm.user.UserName;
            WebLink webLink = new WebLink();
            webLink.AizBr = Convert.ToInt32(this.cmbWebAizBr.SelectedValue);
            try
            {
                webLink.BdSl = Convert.ToInt64(this.txtWebBdsl.Text.Trim());
            }
            catch
            {
                webLink.BdSl = 0L;
            }
            try
            {
                webLink.ExportLink = Convert.ToInt64(this.txtWebExport.Text.Trim());
            }
            catch
            {
                webLink.ExportLink = 0L;
            }
            webLink.GooglePr = Convert.ToInt32(this.cmbWebGooglePr.SelectedValue);
            try
            {
                webLink.HsSl = Convert.ToInt32(this.txtWebHsSl.Text.Trim());
            }
            catch
            {
                webLink.HsSl = 0L;
            }
            webLink.TypeIdList = "";
            for (int k = 0; k < this.webWebTypeList.Count; k++)
            {
                if (k == 0)
                {
                    webLink.TypeIdList = webLink.TypeIdList + this.webWebTypeList[k].Id.ToString();
                }
                else
                {
                    webLink.TypeIdList = webLink.TypeIdList + "," + this.webWebTypeList[k].Id.ToString();
                }
            }
            webLink.ZzBr = Convert.ToInt32(this.cmbWebZzbr.SelectedValue);
            this.web.WebLink = webLink;
            this.web.WebSucesNum = 0;
            this.web.WebTypeId = Convert.ToInt32(this.cmbWebType.SelectedValue);
            this.web.WebUrlType = this.WebUrlType;
            // The success path refreshes the shared web list before firing BdWebs, so the callback
            // sees the updated list. On failure the form stays open.
            if (this.myweb != null)
            {
                if (EntityManager.UpWeb(this.web, MainForm.user))
                {
                    MainForm.mywebList = EntityManager.GetWebListByUserId(MainForm.user.UserName);
                    this.BdWebs.BeginInvoke(null, null);
                    base.Close();
                }
                else
                {
                    MessageBox.Show("失败");
                }
            }
            else
            {
                // Timestamp such as "2000-01-31 13:05:09"; only new entries get one, and edits
                // keep their existing UpTime.
                this.web.UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The loading dialog is modal and gets the same Web instance, so AddWeb runs only
                // after it closes.
                LodingForm form = new LodingForm();
                form.web = this.web;
                form.ShowDialog();
                // Result codes: "0" added, "1" failed, "2" already exists. Any other value shows
                // nothing and leaves the form open.
                switch (EntityManager.AddWeb(this.web, MainForm.user))
                {
                    case "0":
                        MainForm.mywebList = EntityManager.GetWebListByUserId(MainForm.user.UserName);
                        new ShowChangeForm { message = "新增成功" }.Show();
                        this.BdWebs.BeginInvoke(null, null);
                        base.Close();
                        break;

                    case "1":
                        MessageBox.Show("失败");
                        break;

                    case "2":
                        MessageBox.Show("网站已存在");
                        break;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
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

        /// <summary>
        /// Replaces one specific message code with another, clears LParam and sets WParam to 2
        /// before the base handler runs. All other messages pass through unchanged.
        /// </summary>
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

        /// <summary>
        /// Uses Dictionary.Add, so a second call on the same instance would throw on the duplicate
        /// keys. It is only called once, from Load.
        /// </summary>
        private void Initial()
        {
            this.brList.Add("0", "无限制");
            this.brList.Add("1", "1以上");
            this.brList.Add("2", "2以上");
            this.brList.Add("3", "3以上");
            this.brList.Add("4", "4以上");
            this.brList.Add("5", "5以上");
            this.brList.Add("6", "6以上");
            this.brList.Add("7", "7以上");
            this.brList.Add("8", "8以上");
            this.brList.Add("9", "9以上");
            this.brList.Add("10", "10");
            // Each dropdown gets its own BindingSource over the shared dictionary. Sharing one
            // source would share one current position, and changing any weight dropdown would move
            // the others with it.
            BindingSource source = new BindingSource();
            source.DataSource = this.brList;
            this.cmbWebAizBr.DataSource = source;
            this.cmbWebAizBr.DisplayMember = "Value";
            this.cmbWebAizBr.ValueMember = "Key";
            BindingSource source2 = new BindingSource();
            source2.DataSource = this.brList;
            this.cmbWebGooglePr.DataSource = source2;
            this.cmbWebGooglePr.DisplayMember = "Value";
            this.cmbWebGooglePr.ValueMember = "Key";
            BindingSource source3 = new BindingSource();
            source3.DataSource = this.brList;
            this.cmbWebZzbr.DataSource = source3;
            this.cmbWebZzbr.DisplayMember = "Value";
            this.cmbWebZzbr.ValueMember = "Key";
            BindingSource source4 = new BindingSource();
            source4.DataSource = this.brList;
            this.cmbLanmAizBr.DataSource = source4;
            this.cmbLanmAizBr.DisplayMember = "Value";
            this.cmbLanmAizBr.ValueMember = "Key";
            BindingSource source5 = new BindingSource();
            source5.DataSource = this.brList;
            this.cmbLanmGooglePr.DataSource = source5;
            this.cmbLanmGooglePr.DisplayMember = "Value";
            this.cmbLanmGooglePr.ValueMember = "Key";
            BindingSource source6 = new BindingSource();
            source6.DataSource = this.brList;
            this.cmbLanmZzbr.DataSource = source6;
            this.cmbLanmZzbr.DisplayMember = "Value";
            this.cmbLanmZzbr.ValueMember = "Key";
            this.linktypeList.Add("0", "首页");
            this.linktypeList.Add("1", "二级域名");
            BindingSource source7 = new BindingSource();
            source7.DataSource = this.linktypeList;
            this.cmbLinkType.DataSource = source7;
            this.cmbLinkType.DisplayMember = "Value";
            this.cmbLinkType.ValueMember = "Key";
            this.bdisnoslList.Add("2", "不限");
            this.bdisnoslList.Add("1", "是");
            this.bdisnoslList.Add("0", "否");
            BindingSource source8 = new BindingSource();
            source8.DataSource = this.bdisnoslList;
            this.cmbBdisnoList.DataSource = source8;
            this.cmbBdisnoList.DisplayMember = "Value";
            this.cmbBdisnoList.ValueMember = "Key";
            // Unlike the dictionary-bound dropdowns, this one takes the int Id as its value, and
            // ShowUp sets it with an int rather than a string.
            this.webtypeList = EntityManager.GetWebTypeList();
            this.cmbWebType.DataSource = this.webtypeList;
            this.cmbWebType.DisplayMember = "TypeName";
            this.cmbWebType.ValueMember = "Id";
        }

        /// <summary>
        /// Builds the layout of the three group boxes, the save button and the close image. It also
        /// wires Load, the button clicks and the close image's click and hover handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.label6 = new Label();
            this.txtKeywords = new TextBox();
            this.cmbLinkType = new ComboBox();
            this.cmbWebType = new ComboBox();
            this.txtWebUrl = new TextBox();
            this.lblurl = new Label();
            this.lbllink = new Label();
            this.txtWebName = new TextBox();
            this.label5 = new Label();
            this.label3 = new Label();
            this.lblname = new Label();
            this.groupBox2 = new GroupBox();
            this.label21 = new Label();
            this.label15 = new Label();
            this.label4 = new Label();
            this.btnSetWebLinkType = new Button();
            this.label7 = new Label();
            this.cmbWebZzbr = new ComboBox();
            this.cmbWebGooglePr = new ComboBox();
            this.cmbWebAizBr = new ComboBox();
            this.label13 = new Label();
            this.label12 = new Label();
            this.label10 = new Label();
            this.label11 = new Label();
            this.label9 = new Label();
            this.label8 = new Label();
            this.txtWebExport = new TextBox();
            this.txtWebHsSl = new TextBox();
            this.txtWebBdsl = new TextBox();
            this.groupBox3 = new GroupBox();
            this.button2 = new Button();
            this.label22 = new Label();
            this.label14 = new Label();
            this.cmbBdisnoList = new ComboBox();
            this.cmbLanmZzbr = new ComboBox();
            this.cmbLanmGooglePr = new ComboBox();
            this.label17 = new Label();
            this.cmbLanmAizBr = new ComboBox();
            this.label16 = new Label();
            this.label18 = new Label();
            this.label19 = new Label();
            this.label20 = new Label();
            this.txtLanmExport = new TextBox();
            this.button3 = new Button();
            this.label1 = new Label();
            this.picmainclose = new PictureBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((ISupportInitialize) this.picmainclose).BeginInit();
            base.SuspendLayout();
            this.groupBox1.BackColor = Color.Transparent;
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtKeywords);
            this.groupBox1.Controls.Add(this.cmbLinkType);
            this.groupBox1.Controls.Add(this.cmbWebType);
            this.groupBox1.Controls.Add(this.txtWebUrl);
            this.groupBox1.Controls.Add(this.lblurl);
            this.groupBox1.Controls.Add(this.lbllink);
            this.groupBox1.Controls.Add(this.txtWebName);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lblname);
            this.groupBox1.ForeColor = Color.DodgerBlue;
            this.groupBox1.Location = new Point(0x11, 0x2b);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(680, 0xc1);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "网站基本信息";
            this.label6.AutoSize = true;
            this.label6.ForeColor = Color.Black;
            this.label6.Location = new Point(0x1eb, 0x61);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x71, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "多个关键词每行一条";
            this.txtKeywords.ForeColor = Color.Black;
            this.txtKeywords.Location = new Point(0x61, 0x5e);
            this.txtKeywords.Multiline = true;
            this.txtKeywords.Name = "txtKeywords";
            this.txtKeywords.Size = new Size(0x17e, 0x55);
            this.txtKeywords.TabIndex = 4;
            this.cmbLinkType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLinkType.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.cmbLinkType.ForeColor = Color.Black;
            this.cmbLinkType.FormattingEnabled = true;
            this.cmbLinkType.Items.AddRange(new object[] { "首页", "二级域名" });
            this.cmbLinkType.Location = new Point(0x197, 0x39);
            this.cmbLinkType.Name = "cmbLinkType";
            this.cmbLinkType.Size = new Size(0x79, 20);
            this.cmbLinkType.TabIndex = 3;
            this.cmbWebType.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.cmbWebType.ForeColor = Color.Black;
            this.cmbWebType.FormattingEnabled = true;
            this.cmbWebType.Location = new Point(0x62, 0x39);
            this.cmbWebType.Name = "cmbWebType";
            this.cmbWebType.Size = new Size(0x79, 20);
            this.cmbWebType.TabIndex = 2;
            this.cmbWebType.Text = "无限制";
            this.txtWebUrl.ForeColor = Color.Black;
            this.txtWebUrl.Location = new Point(0x197, 20);
            this.txtWebUrl.Name = "txtWebUrl";
            this.txtWebUrl.Size = new Size(200, 0x15);
            this.txtWebUrl.TabIndex = 1;
            this.lblurl.AutoSize = true;
            this.lblurl.ForeColor = Color.Black;
            this.lblurl.Location = new Point(0x14e, 0x17);
            this.lblurl.Name = "lblurl";
            this.lblurl.Size = new Size(0x41, 12);
            this.lblurl.TabIndex = 0;
            this.lblurl.Text = "网站网址：";
            this.lbllink.AutoSize = true;
            this.lbllink.ForeColor = Color.Black;
            this.lbllink.Location = new Point(0x14e, 60);
            this.lbllink.Name = "lbllink";
            this.lbllink.Size = new Size(0x41, 12);
            this.lbllink.TabIndex = 0;
            this.lbllink.Text = "友链类型：";
            this.txtWebName.ForeColor = Color.Black;
            this.txtWebName.Location = new Point(0x62, 20);
            this.txtWebName.Name = "txtWebName";
            this.txtWebName.Size = new Size(200, 0x15);
            this.txtWebName.TabIndex = 0;
            this.label5.AutoSize = true;
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(0x26, 0x61);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x35, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "关键词：";
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(0x19, 60);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x41, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "行业分类：";
            this.lblname.AutoSize = true;
            this.lblname.ForeColor = Color.Black;
            this.lblname.Location = new Point(0x19, 0x17);
            this.lblname.Name = "lblname";
            this.lblname.Size = new Size(0x41, 12);
            this.lblname.TabIndex = 0;
            this.lblname.Text = "网站名称：";
            this.groupBox2.BackColor = Color.Transparent;
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.btnSetWebLinkType);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.cmbWebZzbr);
            this.groupBox2.Controls.Add(this.cmbWebGooglePr);
            this.groupBox2.Controls.Add(this.cmbWebAizBr);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.txtWebExport);
            this.groupBox2.Controls.Add(this.txtWebHsSl);
            this.groupBox2.Controls.Add(this.txtWebBdsl);
            this.groupBox2.ForeColor = Color.DodgerBlue;
            this.groupBox2.Location = new Point(0x11, 0xf5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(680, 0xbd);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "网站友链匹配设置";
            this.label21.AutoSize = true;
            this.label21.ForeColor = Color.Black;
            this.label21.Location = new Point(0x228, 0x70);
            this.label21.Name = "label21";
            this.label21.Size = new Size(0x1d, 12);
            this.label21.TabIndex = 3;
            this.label21.Text = "以上";
            this.label15.AutoSize = true;
            this.label15.ForeColor = Color.Black;
            this.label15.Location = new Point(0xf4, 0x98);
            this.label15.Name = "label15";
            this.label15.Size = new Size(0x1d, 12);
            this.label15.TabIndex = 3;
            this.label15.Text = "以内";
            this.label4.AutoSize = true;
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(0xf4, 0x70);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x1d, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "以上";
            this.btnSetWebLinkType.ForeColor = Color.Black;
            this.btnSetWebLinkType.Location = new Point(0x60, 0x18);
            this.btnSetWebLinkType.Name = "btnSetWebLinkType";
            this.btnSetWebLinkType.Size = new Size(0x4b, 0x17);
            this.btnSetWebLinkType.TabIndex = 5;
            this.btnSetWebLinkType.Text = "设置";
            this.btnSetWebLinkType.UseVisualStyleBackColor = true;
            this.btnSetWebLinkType.Click += new EventHandler(this.btnSetWebLinkType_Click);
            this.label7.AutoSize = true;
            this.label7.ForeColor = Color.Black;
            this.label7.Location = new Point(0x19, 0x1d);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x41, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "行业分类：";
            this.cmbWebZzbr.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbWebZzbr.ForeColor = Color.Black;
            this.cmbWebZzbr.FormattingEnabled = true;
            this.cmbWebZzbr.Location = new Point(0x197, 0x44);
            this.cmbWebZzbr.Name = "cmbWebZzbr";
            this.cmbWebZzbr.Size = new Size(0x79, 20);
            this.cmbWebZzbr.TabIndex = 8;
            this.cmbWebGooglePr.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbWebGooglePr.ForeColor = Color.Black;
            this.cmbWebGooglePr.FormattingEnabled = true;
            this.cmbWebGooglePr.Location = new Point(0x197, 0x19);
            this.cmbWebGooglePr.Name = "cmbWebGooglePr";
            this.cmbWebGooglePr.Size = new Size(0x79, 20);
            this.cmbWebGooglePr.TabIndex = 6;
            this.cmbWebAizBr.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbWebAizBr.ForeColor = Color.Black;
            this.cmbWebAizBr.FormattingEnabled = true;
            this.cmbWebAizBr.Location = new Point(0x62, 0x44);
            this.cmbWebAizBr.Name = "cmbWebAizBr";
            this.cmbWebAizBr.Size = new Size(0x79, 20);
            this.cmbWebAizBr.TabIndex = 7;
            this.label13.AutoSize = true;
            this.label13.ForeColor = Color.Black;
            this.label13.Location = new Point(0x1b, 0x97);
            this.label13.Name = "label13";
            this.label13.Size = new Size(0x41, 12);
            this.label13.TabIndex = 0;
            this.label13.Text = "导出链接：";
            this.label12.AutoSize = true;
            this.label12.ForeColor = Color.Black;
            this.label12.Location = new Point(0x155, 0x6f);
            this.label12.Name = "label12";
            this.label12.Size = new Size(0x3b, 12);
            this.label12.TabIndex = 0;
            this.label12.Text = "360收录：";
            this.label10.AutoSize = true;
            this.label10.ForeColor = Color.Black;
            this.label10.Location = new Point(0x1b, 0x6f);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x41, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "百度收录：";
            this.label11.AutoSize = true;
            this.label11.ForeColor = Color.Black;
            this.label11.Location = new Point(0x14e, 0x48);
            this.label11.Name = "label11";
            this.label11.Size = new Size(0x41, 12);
            this.label11.TabIndex = 0;
            this.label11.Text = "站长权重：";
            this.label9.AutoSize = true;
            this.label9.ForeColor = Color.Black;
            this.label9.Location = new Point(0x1a, 0x48);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x41, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "爱站权重：";
            this.label8.AutoSize = true;
            this.label8.ForeColor = Color.Black;
            this.label8.Location = new Point(0x15a, 0x1d);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x35, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "谷歌Pr：";
            this.txtWebExport.ForeColor = Color.Black;
            this.txtWebExport.Location = new Point(0x62, 0x94);
            this.txtWebExport.Name = "txtWebExport";
            this.txtWebExport.Size = new Size(0x8a, 0x15);
            this.txtWebExport.TabIndex = 11;
            this.txtWebExport.Text = "0";
            this.txtWebHsSl.ForeColor = Color.Black;
            this.txtWebHsSl.Location = new Point(0x197, 0x6c);
            this.txtWebHsSl.Name = "txtWebHsSl";
            this.txtWebHsSl.Size = new Size(0x8a, 0x15);
            this.txtWebHsSl.TabIndex = 10;
            this.txtWebHsSl.Text = "0";
            this.txtWebBdsl.ForeColor = Color.Black;
            this.txtWebBdsl.Location = new Point(0x62, 0x6c);
            this.txtWebBdsl.Name = "txtWebBdsl";
            this.txtWebBdsl.Size = new Size(0x8a, 0x15);
            this.txtWebBdsl.TabIndex = 9;
            this.txtWebBdsl.Text = "0";
            this.groupBox3.BackColor = Color.Transparent;
            this.groupBox3.Controls.Add(this.button2);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.cmbBdisnoList);
            this.groupBox3.Controls.Add(this.cmbLanmZzbr);
            this.groupBox3.Controls.Add(this.cmbLanmGooglePr);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.cmbLanmAizBr);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.txtLanmExport);
            this.groupBox3.ForeColor = Color.DodgerBlue;
            this.groupBox3.Location = new Point(0x12, 0x1ba);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(680, 0x8d);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "网站栏目匹配设置";
            this.button2.ForeColor = Color.Black;
            this.button2.Location = new Point(0x60, 0x18);
            this.button2.Name = "button2";
            this.button2.Size = new Size(0x4b, 0x17);
            this.button2.TabIndex = 12;
            this.button2.Text = "设置";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.label22.AutoSize = true;
            this.label22.ForeColor = Color.Black;
            this.label22.Location = new Point(0xf3, 0x6f);
            this.label22.Name = "label22";
            this.label22.Size = new Size(0x1d, 12);
            this.label22.TabIndex = 3;
            this.label22.Text = "以内";
            this.label14.AutoSize = true;
            this.label14.ForeColor = Color.Black;
            this.label14.Location = new Point(0x19, 0x1d);
            this.label14.Name = "label14";
            this.label14.Size = new Size(0x41, 12);
            this.label14.TabIndex = 0;
            this.label14.Text = "行业分类：";
            this.cmbBdisnoList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBdisnoList.ForeColor = Color.Black;
            this.cmbBdisnoList.FormattingEnabled = true;
            this.cmbBdisnoList.Location = new Point(0x197, 0x6c);
            this.cmbBdisnoList.Name = "cmbBdisnoList";
            this.cmbBdisnoList.Size = new Size(0x79, 20);
            this.cmbBdisnoList.TabIndex = 0x11;
            this.cmbLanmZzbr.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLanmZzbr.ForeColor = Color.Black;
            this.cmbLanmZzbr.FormattingEnabled = true;
            this.cmbLanmZzbr.Location = new Point(0x197, 0x44);
            this.cmbLanmZzbr.Name = "cmbLanmZzbr";
            this.cmbLanmZzbr.Size = new Size(0x79, 20);
            this.cmbLanmZzbr.TabIndex = 15;
            this.cmbLanmGooglePr.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLanmGooglePr.ForeColor = Color.Black;
            this.cmbLanmGooglePr.FormattingEnabled = true;
            this.cmbLanmGooglePr.Location = new Point(0x197, 0x19);
            this.cmbLanmGooglePr.Name = "cmbLanmGooglePr";
            this.cmbLanmGooglePr.Size = new Size(0x79, 20);
            this.cmbLanmGooglePr.TabIndex = 13;
            this.label17.AutoSize = true;
            this.label17.ForeColor = Color.Black;
            this.label17.Location = new Point(0x138, 0x70);
            this.label17.Name = "label17";
            this.label17.Size = new Size(0x59, 12);
            this.label17.TabIndex = 0;
            this.label17.Text = "百度是否收录：";
            this.cmbLanmAizBr.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLanmAizBr.ForeColor = Color.Black;
            this.cmbLanmAizBr.FormattingEnabled = true;
            this.cmbLanmAizBr.Location = new Point(0x62, 0x44);
            this.cmbLanmAizBr.Name = "cmbLanmAizBr";
            this.cmbLanmAizBr.Size = new Size(0x79, 20);
            this.cmbLanmAizBr.TabIndex = 14;
            this.label16.AutoSize = true;
            this.label16.ForeColor = Color.Black;
            this.label16.Location = new Point(0x1c, 0x70);
            this.label16.Name = "label16";
            this.label16.Size = new Size(0x41, 12);
            this.label16.TabIndex = 0;
            this.label16.Text = "导出链接：";
            this.label18.AutoSize = true;
            this.label18.ForeColor = Color.Black;
            this.label18.Location = new Point(0x150, 0x44);
            this.label18.Name = "label18";
            this.label18.Size = new Size(0x41, 12);
            this.label18.TabIndex = 0;
            this.label18.Text = "站长权重：";
            this.label19.AutoSize = true;
            this.label19.ForeColor = Color.Black;
            this.label19.Location = new Point(0x1a, 0x48);
            this.label19.Name = "label19";
            this.label19.Size = new Size(0x41, 12);
            this.label19.TabIndex = 0;
            this.label19.Text = "爱站权重：";
            this.label20.AutoSize = true;
            this.label20.ForeColor = Color.Black;
            this.label20.Location = new Point(0x15a, 0x1d);
            this.label20.Name = "label20";
            this.label20.Size = new Size(0x35, 12);
            this.label20.TabIndex = 0;
            this.label20.Text = "谷歌Pr：";
            this.txtLanmExport.ForeColor = Color.Black;
            this.txtLanmExport.Location = new Point(0x62, 0x6b);
            this.txtLanmExport.Name = "txtLanmExport";
            this.txtLanmExport.Size = new Size(0x8a, 0x15);
            this.txtLanmExport.TabIndex = 0x10;
            this.txtLanmExport.Text = "0";
            this.button3.Location = new Point(0x237, 0x255);
            this.button3.Name = "button3";
            this.button3.Size = new Size(0x66, 0x17);
            this.button3.TabIndex = 0x12;
            this.button3.Text = "新增网站";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x35, 12);
            this.label1.TabIndex = 0x13;
            this.label1.Text = "新增网站";
            this.picmainclose.Image = Resources.mainclose1;
            this.picmainclose.Location = new Point(0x2b9, 0);
            this.picmainclose.Name = "picmainclose";
            this.picmainclose.Size = new Size(0x17, 0x17);
            this.picmainclose.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picmainclose.TabIndex = 20;
            this.picmainclose.TabStop = false;
            this.picmainclose.Click += new EventHandler(this.picmainclose_Click);
            this.picmainclose.MouseEnter += new EventHandler(this.picmainclose_MouseEnter);
            this.picmainclose.MouseLeave += new EventHandler(this.picmainclose_MouseLeave);
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackgroundImage = Resources.addwebform;
            base.ClientSize = new Size(720, 0x280);
            base.Controls.Add(this.picmainclose);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.button3);
            base.Controls.Add(this.groupBox3);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "AddWebForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "新增网站";
            base.Load += new EventHandler(this.AddWebForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((ISupportInitialize) this.picmainclose).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Fills the controls only in edit mode. The string SelectedValues must equal the
        /// dictionary keys, so a stored weight of 3 selects key "3".
        /// </summary>
        public void ShowUp()
        {
            if (this.myweb != null)
            {
                this.txtWebUrl.Text = this.myweb.Url;
                this.txtWebName.Text = this.myweb.Name;
                this.txtWebHsSl.Text = this.myweb.WebLink.HsSl.ToString();
                this.txtWebExport.Text = this.myweb.WebLink.ExportLink.ToString();
                this.txtWebBdsl.Text = this.myweb.WebLink.BdSl.ToString();
                this.txtLanmExport.Text = this.myweb.LanmLink.ExportLink.ToString();
                this.txtKeywords.Text = this.myweb.KeyWords;
                this.cmbBdisnoList.SelectedValue = this.myweb.BdslIsNo.ToString();
                this.cmbLanmAizBr.SelectedValue = this.myweb.LanmLink.AizBr.ToString();
                this.cmbLanmGooglePr.SelectedValue = this.myweb.LanmLink.GooglePr.ToString();
                this.cmbLanmZzbr.SelectedValue = this.myweb.LanmLink.ZzBr.ToString();
                this.cmbLinkType.SelectedValue = this.myweb.LinkType.ToString();
                this.cmbWebAizBr.SelectedValue = this.myweb.WebLink.AizBr.ToString();
                this.cmbWebGooglePr.SelectedValue = this.myweb.WebLink.GooglePr.ToString();
                this.cmbWebType.SelectedValue = this.myweb.WebTypeId;
                this.cmbWebZzbr.SelectedValue = this.myweb.WebLink.ZzBr.ToString();
                // "0" is treated as no types selected. Any other value is split on commas and each
                // id becomes a WebType with only Id set, for example "3,7" adds two entries. Each
                // call appends to the list without clearing it.
                if (this.myweb.WebLink.TypeIdList != "0")
                {
                    string[] strArray = this.myweb.WebLink.TypeIdList.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string str in strArray)
                    {
                        WebType item = new WebType();
                        item.Id = Convert.ToInt32(str);
                        this.webWebTypeList.Add(item);
                    }
                }
                if (this.myweb.LanmLink.TypeIdList != "0")
                {
                    string[] strArray = this.myweb.LanmLink.TypeIdList.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string str in strArray)
                    {
                        WebType item = new WebType();
                        item.Id = Convert.ToInt32(str);
                        this.lanmWebTypeList.Add(item);
                    }
                }
                // The URL box is locked while editing, so the URL typed on save is always the one
                // loaded from myweb.
                this.txtWebUrl.Enabled = false;
                this.button3.Text = "修改网站";
                if (this.WebUrlType == 1)
                {
                    this.button3.Text = "修改栏目";
                }
            }
        }
    }
}
