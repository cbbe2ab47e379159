namespace CyleDor
{
    using CyleDor.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class ApplyForm
    {
        private IContainer components = null;
        private Button btnApply;
        private ComboBox cmbMyWeb;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label lblSucess;
        private Label lblWebBr;
        private Label lblWebName;
        private Label lblWebSl;
        private Label lblWebType;
        private Label lblWebUrl;
        private PictureBox picmainclose;
        private TextBox txtKeyword;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.lblWebName = new Label();
            this.lblWebUrl = new Label();
            this.lblWebType = new Label();
            this.lblWebBr = new Label();
            this.lblWebSl = new Label();
            this.lblSucess = new Label();
            this.groupBox2 = new GroupBox();
            this.label2 = new Label();
            this.cmbMyWeb = new ComboBox();
            this.label3 = new Label();
            this.txtKeyword = new TextBox();
            this.btnApply = new Button();
            this.label1 = new Label();
            this.picmainclose = new PictureBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize) this.picmainclose).BeginInit();
            base.SuspendLayout();
            this.groupBox1.BackColor = Color.Transparent;
            this.groupBox1.Controls.Add(this.lblWebName);
            this.groupBox1.Controls.Add(this.lblWebUrl);
            this.groupBox1.Controls.Add(this.lblWebType);
            this.groupBox1.Controls.Add(this.lblWebBr);
            this.groupBox1.Controls.Add(this.lblWebSl);
            this.groupBox1.Controls.Add(this.lblSucess);
            this.groupBox1.ForeColor = Color.DodgerBlue;
            this.groupBox1.Location = new Point(0x11, 0x2b);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x1c6, 0xa8);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "对方网站信息";
            this.lblWebName.AutoSize = true;
            this.lblWebName.ForeColor = Color.Black;
            this.lblWebName.Location = new Point(0x1a, 0x1d);
            this.lblWebName.Name = "lblWebName";
            this.lblWebName.Text = "网站名称：";
            this.lblWebUrl.AutoSize = true;
            this.lblWebUrl.ForeColor = Color.Black;
            this.lblWebUrl.Location = new Point(0x1a, 0x35);
            this.lblWebUrl.Name = "lblWebUrl";
            this.lblWebUrl.Text = "网站地址：";
            this.lblWebType.AutoSize = true;
            this.lblWebType.ForeColor = Color.Black;
            this.lblWebType.Location = new Point(0x1a, 0x4d);
            this.lblWebType.Name = "lblWebType";
            this.lblWebType.Text = "网站分类：";
            this.lblWebBr.AutoSize = true;
            this.lblWebBr.ForeColor = Color.Black;
            this.lblWebBr.Location = new Point(0x1a, 0x65);
            this.lblWebBr.Name = "lblWebBr";
            this.lblWebBr.Text = "爱站权重：";
            this.lblWebSl.AutoSize = true;
            this.lblWebSl.ForeColor = Color.Black;
            this.lblWebSl.Location = new Point(0x1a, 0x7d);
            this.lblWebSl.Name = "lblWebSl";
            this.lblWebSl.Text = "百度收录：";
            this.lblSucess.AutoSize = true;
            this.lblSucess.ForeColor = Color.Black;
            this.lblSucess.Location = new Point(0x1a, 0x95);
            this.lblSucess.Name = "lblSucess";
            this.lblSucess.Text = "成功交换：";
            this.groupBox2.BackColor = Color.Transparent;
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.cmbMyWeb);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txtKeyword);
            this.groupBox2.ForeColor = Color.DodgerBlue;
            this.groupBox2.Location = new Point(0x11, 0xdf);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0x1c6, 0x5a);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "我的网站";
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(0x1a, 0x1d);
            this.label2.Name = "label2";
            this.label2.Text = "交换网站：";
            this.cmbMyWeb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbMyWeb.ForeColor = Color.Black;
            this.cmbMyWeb.FormattingEnabled = true;
            this.cmbMyWeb.Location = new Point(0x62, 0x1a);
            this.cmbMyWeb.Name = "cmbMyWeb";
            this.cmbMyWeb.Size = new Size(0x154, 20);
            this.cmbMyWeb.TabIndex = 0;
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(0x1a, 0x3a);
            this.label3.Name = "label3";
            this.label3.Text = "链接关键词：";
            this.txtKeyword.ForeColor = Color.Black;
            this.txtKeyword.Location = new Point(0x62, 0x37);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new Size(0x154, 0x15);
            this.txtKeyword.TabIndex = 1;
            this.btnApply.Location = new Point(0x171, 0x142);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(0x66, 0x17);
            this.btnApply.TabIndex = 2;
            this.btnApply.Text = "申请交换";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Text = "申请交换";
            this.picmainclose.Image = Resources.mainclose1;
            this.picmainclose.Location = new Point(0x1c1, 0);
            this.picmainclose.Name = "picmainclose";
            this.picmainclose.Size = new Size(0x17, 0x17);
            this.picmainclose.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picmainclose.TabStop = false;
            this.picmainclose.Click += new EventHandler(this.picmainclose_Click);
            this.picmainclose.MouseEnter += new EventHandler(this.picmainclose_MouseEnter);
            this.picmainclose.MouseLeave += new EventHandler(this.picmainclose_MouseLeave);
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackgroundImage = Resources.addwebform;
            base.ClientSize = new Size(0x1e8, 0x168);
            base.Controls.Add(this.picmainclose);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.btnApply);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "ApplyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "申请交换";
            base.Load += new EventHandler(this.ApplyForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize) this.picmainclose).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
