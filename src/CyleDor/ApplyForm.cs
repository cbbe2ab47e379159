namespace CyleDor
{
    using ChaojiZhiz.HelpersManager.InvokeHelpers;
    using CyleDor.Model;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class ApplyForm : Form
    {
        public Web web;
        public List<WebType> typelist;

        public ApplyForm()
        {
            this.InitializeComponent();
        }
    }
}
