namespace CyleDor
{
    using CyleDor.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class MessageForm
    {
        private IContainer components = null;
        private Label label1;
        private Label lblcontent;
        private Label lbltitle;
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
            this.lbltitle = new Label();
            this.lblcontent = new Label();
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
            this.label1.Text = "消息提醒";
            this.lbltitle.BackColor = Color.Transparent;
            this.lbltitle.Cursor = Cursors.Hand;
            this.lbltitle.Font = new Font("宋体", 10.5f, FontStyle.Bold);
            this.lbltitle.ForeColor = Color.DodgerBlue;
            this.lbltitle.Location = new Point(12, 0x24);
            this.lbltitle.Name = "lbltitle";
            this.lbltitle.Size = new Size(0xfc, 0x16);
            this.lbltitle.TabIndex = 1;
            this.lbltitle.Click += new EventHandler(this.lblcontent_Click);
            this.lblcontent.BackColor = Color.Transparent;
            this.lblcontent.Cursor = Cursors.Hand;
            this.lblcontent.ForeColor = Color.Black;
            this.lblcontent.Location = new Point(12, 0x3e);
            this.lblcontent.Name = "lblcontent";
            this.lblcontent.Size = new Size(0xfc, 0x5a);
            this.lblcontent.TabIndex = 2;
            this.lblcontent.Click += new EventHandler(this.lblcontent_Click);
            this.picmainclose.Image = Resources.mainclose1;
            this.picmainclose.Location = new Point(0xf1, 0);
            this.picmainclose.Name = "picmainclose";
            this.picmainclose.Size = new Size(0x17, 0x17);
            this.picmainclose.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picmainclose.TabIndex = 3;
            this.picmainclose.TabStop = false;
            this.picmainclose.Click += new EventHandler(this.picmainclose_Click);
            this.picmainclose.MouseEnter += new EventHandler(this.picmainclose_MouseEnter);
            this.picmainclose.MouseLeave += new EventHandler(this.picmainclose_MouseLeave);
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.BackgroundImage = Resources.addwebform;
            base.ClientSize = new Size(0x108, 0xa0);
            base.Controls.Add(this.picmainclose);
            base.Controls.Add(this.lblcontent);
            base.Controls.Add(this.lbltitle);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "MessageForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.Manual;
            base.TopMost = true;
            this.Text = "消息提醒";
            base.Load += new EventHandler(this.MessageForm_Load);
            ((ISupportInitialize) this.picmainclose).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
