namespace CyleDor
{
    using CyleDor.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class AddLinkWeb
    {
        private IContainer components = null;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private TextBox txtMyWebUrl;
        private TextBox txtMyKeyWord;
        private TextBox txtOtherWebUrl;
        private TextBox txtOtherKeyWord;
        private Button button1;
        private PictureBox picmainclose;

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
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtMyWebUrl = new TextBox();
            this.label3 = new Label();
            this.txtMyKeyWord = new TextBox();
            this.label4 = new Label();
            this.txtOtherWebUrl = new TextBox();
            this.label5 = new Label();
            this.txtOtherKeyWord = new TextBox();
            this.button1 = new Button();
            this.picmainclose = new PictureBox();
            ((ISupportInitialize) this.picmainclose).BeginInit();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x35, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "新增链接";
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Location = new Point(0x1e, 0x33);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x40, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "我方网站：";
            this.txtMyWebUrl.Location = new Point(0x6e, 0x30);
            this.txtMyWebUrl.Name = "txtMyWebUrl";
            this.txtMyWebUrl.Size = new Size(0xdc, 0x15);
            this.txtMyWebUrl.TabIndex = 0;
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Location = new Point(0x1e, 0x51);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x4d, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "我方关键字：";
            this.txtMyKeyWord.Location = new Point(0x6e, 0x4e);
            this.txtMyKeyWord.Name = "txtMyKeyWord";
            this.txtMyKeyWord.Size = new Size(0xdc, 0x15);
            this.txtMyKeyWord.TabIndex = 1;
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Location = new Point(0x1e, 0x6f);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x40, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "对方网站：";
            this.txtOtherWebUrl.Location = new Point(0x6e, 0x6c);
            this.txtOtherWebUrl.Name = "txtOtherWebUrl";
            this.txtOtherWebUrl.Size = new Size(0xdc, 0x15);
            this.txtOtherWebUrl.TabIndex = 2;
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Location = new Point(0x1e, 0x8d);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x4d, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "对方关键字：";
            this.txtOtherKeyWord.Location = new Point(0x6e, 0x8a);
            this.txtOtherKeyWord.Name = "txtOtherKeyWord";
            this.txtOtherKeyWord.Size = new Size(0xdc, 0x15);
            this.txtOtherKeyWord.TabIndex = 3;
            this.button1.Location = new Point(0x6e, 0xa8);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0x4b, 0x17);
            this.button1.TabIndex = 4;
            this.button1.Text = "添加";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.picmainclose.Image = Resources.mainclose1;
            this.picmainclose.Location = new Point(0x15f, 0);
            this.picmainclose.Name = "picmainclose";
            this.picmainclose.Size = new Size(0x17, 0x17);
            this.picmainclose.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picmainclose.TabIndex = 5;
            this.picmainclose.TabStop = false;
            this.picmainclose.Click += new EventHandler(this.picmainclose_Click);
            this.picmainclose.MouseEnter += new EventHandler(this.picmainclose_MouseEnter);
            this.picmainclose.MouseLeave += new EventHandler(this.picmainclose_MouseLeave);
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackgroundImage = Resources.addwebform;
            base.ClientSize = new Size(0x176, 0xd6);
            base.Controls.Add(this.picmainclose);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.txtOtherKeyWord);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.txtOtherWebUrl);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.txtMyKeyWord);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.txtMyWebUrl);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "AddLinkWeb";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "新增链接";
            base.Load += new EventHandler(this.AddLinkWeb_Load);
            ((ISupportInitialize) this.picmainclose).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
