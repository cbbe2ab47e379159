namespace CyleDor
{
    using ChaojiZhiz.HelpersManager.InvokeHelpers;
    using CyleDor.Model;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class ShowChangeForm : Form
    {
        public string message;

        public ShowChangeForm()
        {
            this.InitializeComponent();
        }
    }
}
