namespace CyleDor
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// A short confirmation: shows message and closes itself after the timer ticks, or on a click.
    /// </summary>
    public partial class ShowChangeForm : Form
    {
        public string message;

        public ShowChangeForm()
        {
            this.InitializeComponent();
        }

        private void ShowChangeForm_Load(object sender, EventArgs e)
        {
            this.lblmessage.Text = this.message;
            this.timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Stop();
            base.Close();
        }

        private void lblmessage_Click(object sender, EventArgs e)
        {
            base.Close();
        }
    }
}
