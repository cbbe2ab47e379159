namespace CyleDor
{
    using CyleDor.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class DownLinkForm
    {
        private IContainer components = null;
        private Button btnDownLink;
        private Label label1;
        private Label label2;
        private PictureBox picmainclose;
        private TextBox txtReasion;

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
            this.label2 = new Label();
            this.txtReasion = new TextBox();
            this.btnDownLink = new Button();
            this.label1 = new Label();
            this.picmainclose = new PictureBox();
            ((ISupportInitialize) this.picmainclose).BeginInit();
            base.SuspendLayout();
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(0x11, 0x2b);
            this.label2.Name = "label2";
            this.label2.Text = "下链原因：";
            this.txtReasion.ForeColor = Color.Black;
            this.txtReasion.Location = new Point(0x11, 0x40);
            this.txtReasion.Multiline = true;
            this.txtReasion.Name = "txtReasion";
            this.txtReasion.Size = new Size(0x16c, 0x55);
            this.txtReasion.TabIndex = 0;
            this.btnDownLink.Location = new Point(0x117, 0xa3);
            this.btnDownLink.Name = "btnDownLink";
            this.btnDownLink.Size = new Size(0x66, 0x17);
            this.btnDownLink.TabIndex = 1;
            this.btnDownLink.Text = "确定下链";
            this.btnDownLink.UseVisualStyleBackColor = true;
            this.btnDownLink.Click += new EventHandler(this.btnDownLink_Click);
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Text = "我要下链";
            this.picmainclose.Image = Resources.mainclose1;
            this.picmainclose.Location = new Point(0x167, 0);
            this.picmainclose.Name = "picmainclose";
            this.picmainclose.Size = new Size(0x17, 0x17);
            this.picmainclose.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picmainclose.TabStop = false;
            this.picmainclose.Click += new EventHandler(this.picmainclose_Click);
            this.picmainclose.MouseEnter += new EventHandler(this.picmainclose_MouseEnter);
            this.picmainclose.MouseLeave += new EventHandler(this.picmainclose_MouseLeave);
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackgroundImage = Resources.addwebform;
            base.ClientSize = new Size(0x18e, 0xc8);
            base.Controls.Add(this.picmainclose);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.btnDownLink);
            base.Controls.Add(this.txtReasion);
            base.Controls.Add(this.label2);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "DownLinkForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "我要下链";
            ((ISupportInitialize) this.picmainclose).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
