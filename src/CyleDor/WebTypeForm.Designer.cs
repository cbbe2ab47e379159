namespace CyleDor
{
    using CyleDor.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class WebTypeForm
    {
        private IContainer components = null;
        private Button button1;
        private CheckedListBox clbWebType;
        private Label label1;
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
            this.clbWebType = new CheckedListBox();
            this.button1 = new Button();
            this.label1 = new Label();
            this.picmainclose = new PictureBox();
            ((ISupportInitialize) this.picmainclose).BeginInit();
            base.SuspendLayout();
            this.clbWebType.CheckOnClick = true;
            this.clbWebType.DisplayMember = "TypeName";
            this.clbWebType.ForeColor = Color.Black;
            this.clbWebType.FormattingEnabled = true;
            this.clbWebType.Location = new Point(20, 0x2b);
            this.clbWebType.Name = "clbWebType";
            this.clbWebType.Size = new Size(260, 0xd4);
            this.clbWebType.TabIndex = 0;
            this.button1.Location = new Point(0x6e, 0x10b);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0x4b, 0x17);
            this.button1.TabIndex = 1;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x35, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "行业分类";
            this.picmainclose.Image = Resources.mainclose1;
            this.picmainclose.Location = new Point(0x115, 0);
            this.picmainclose.Name = "picmainclose";
            this.picmainclose.Size = new Size(0x17, 0x17);
            this.picmainclose.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picmainclose.TabIndex = 3;
            this.picmainclose.TabStop = false;
            this.picmainclose.Click += new EventHandler(this.picmainclose_Click);
            this.picmainclose.MouseEnter += new EventHandler(this.picmainclose_MouseEnter);
            this.picmainclose.MouseLeave += new EventHandler(this.picmainclose_MouseLeave);
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackgroundImage = Resources.addwebform;
            base.ClientSize = new Size(300, 0x130);
            base.Controls.Add(this.picmainclose);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.clbWebType);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "WebTypeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "行业分类";
            base.Load += new EventHandler(this.WebTypeForm_Load);
            ((ISupportInitialize) this.picmainclose).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
