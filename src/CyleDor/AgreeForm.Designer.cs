namespace CyleDor
{
    using CyleDor.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class AgreeForm
    {
        private IContainer components = null;
        private Button btnAgree;
        private GroupBox groupBox1;
        private Label label1;
        private Label label2;
        private Label lblBWeb;
        private Label lblZkeyword;
        private Label lblZWeb;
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
            this.lblZWeb = new Label();
            this.lblZkeyword = new Label();
            this.lblBWeb = new Label();
            this.label2 = new Label();
            this.txtKeyword = new TextBox();
            this.btnAgree = new Button();
            this.label1 = new Label();
            this.picmainclose = new PictureBox();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize) this.picmainclose).BeginInit();
            base.SuspendLayout();
            this.groupBox1.BackColor = Color.Transparent;
            this.groupBox1.Controls.Add(this.lblZWeb);
            this.groupBox1.Controls.Add(this.lblZkeyword);
            this.groupBox1.Controls.Add(this.lblBWeb);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtKeyword);
            this.groupBox1.ForeColor = Color.DodgerBlue;
            this.groupBox1.Location = new Point(0x11, 0x2b);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x1c6, 0x8c);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "交换信息";
            this.lblZWeb.AutoSize = true;
            this.lblZWeb.ForeColor = Color.Black;
            this.lblZWeb.Location = new Point(0x1a, 0x1d);
            this.lblZWeb.Name = "lblZWeb";
            this.lblZWeb.Text = "申请网站：";
            this.lblZkeyword.AutoSize = true;
            this.lblZkeyword.ForeColor = Color.Black;
            this.lblZkeyword.Location = new Point(0x1a, 0x35);
            this.lblZkeyword.Name = "lblZkeyword";
            this.lblZkeyword.Text = "对方关键词：";
            this.lblBWeb.AutoSize = true;
            this.lblBWeb.ForeColor = Color.Black;
            this.lblBWeb.Location = new Point(0x1a, 0x4d);
            this.lblBWeb.Name = "lblBWeb";
            this.lblBWeb.Text = "我的网站：";
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(0x1a, 0x68);
            this.label2.Name = "label2";
            this.label2.Text = "我的关键词：";
            this.txtKeyword.ForeColor = Color.Black;
            this.txtKeyword.Location = new Point(0x62, 0x65);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new Size(0x154, 0x15);
            this.txtKeyword.TabIndex = 0;
            this.btnAgree.Location = new Point(0x171, 0xc4);
            this.btnAgree.Name = "btnAgree";
            this.btnAgree.Size = new Size(0x66, 0x17);
            this.btnAgree.TabIndex = 1;
            this.btnAgree.Text = "同意交换";
            this.btnAgree.UseVisualStyleBackColor = true;
            this.btnAgree.Click += new EventHandler(this.btnAgree_Click);
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Text = "通过申请";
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
            base.ClientSize = new Size(0x1e8, 0xea);
            base.Controls.Add(this.picmainclose);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.btnAgree);
            base.Controls.Add(this.groupBox1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "AgreeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "通过申请";
            base.Load += new EventHandler(this.AgreeForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize) this.picmainclose).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
