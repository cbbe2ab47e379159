namespace CyleDor
{
    using ChaojiZhiz.HelpersManager.InvokeHelpers;
    using CyleDor.Model;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class LodingForm : Form
    {
        public Web web;

        public LodingForm()
        {
            this.InitializeComponent();
        }
    }
}
