namespace CyleDor
{
    using ChaojiZhiz.HelpersManager.InvokeHelpers;
    using CyleDor.Model;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Shown modally by AddWebForm before AddWeb. It fills web's SEO figures with the eight lookups
    /// MainForm.UpWebBrData runs and closes itself once all eight have counted in.
    /// </summary>
    public partial class LodingForm : Form
    {
        private ThreadNumSum numSum = new ThreadNumSum();
        public Web web;

        public LodingForm()
        {
            this.InitializeComponent();
        }

        private void LodingForm_Load(object sender, EventArgs e)
        {
            WebInfoGetHandler[] handlers = new WebInfoGetHandler[] { MainForm.GetHsSl, MainForm.GetBdSl, MainForm.GetAizBr, MainForm.GetZzBr, MainForm.GetGooglePr, MainForm.GetExport, MainForm.GetIsNoSl, MainForm.GetBackLink };
            foreach (WebInfoGetHandler handler in handlers)
            {
                handler.BeginInvoke(this.numSum, this.web, null, null);
            }
            this.timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.numSum.Num >= 8)
            {
                this.timer1.Stop();
                base.Close();
            }
        }
    }
}
