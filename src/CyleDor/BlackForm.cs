namespace CyleDor
{
    using ChaojiZhiz.HelpersManager.InvokeHelpers;
    using CyleDor.Model;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class BlackForm : Form
    {


        public BlackForm()
        {
            this.InitializeComponent();
        }
    }
}
