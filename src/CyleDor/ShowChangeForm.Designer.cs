namespace CyleDor
{
    using CyleDor.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class ShowChangeForm
    {
        private IContainer components = null;
        private Label lblmessage;
        private Timer timer1;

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
            this.components = new Container();
            this.lblmessage = new Label();
            this.timer1 = new Timer(this.components);
            base.SuspendLayout();
            this.lblmessage.BackColor = Color.Transparent;
            this.lblmessage.Dock = DockStyle.Fill;
            this.lblmessage.Font = new Font("宋体", 12f, FontStyle.Bold);
            this.lblmessage.ForeColor = Color.DodgerBlue;
            this.lblmessage.Name = "lblmessage";
            this.lblmessage.TabIndex = 0;
            this.lblmessage.TextAlign = ContentAlignment.MiddleCenter;
            this.lblmessage.Click += new EventHandler(this.lblmessage_Click);
            this.timer1.Interval = 0x5dc;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.BackgroundImage = Resources.addwebform;
            base.ClientSize = new Size(240, 80);
            base.Controls.Add(this.lblmessage);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "ShowChangeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            base.TopMost = true;
            this.Text = "提示";
            base.Load += new EventHandler(this.ShowChangeForm_Load);
            base.ResumeLayout(false);
        }
    }
}
