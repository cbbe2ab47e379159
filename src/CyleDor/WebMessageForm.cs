namespace CyleDor
{
    using ChaojiZhiz.HelpersManager.InvokeHelpers;
    using CyleDor.Model;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class WebMessageForm : Form
    {


        public WebMessageForm()
        {
            this.InitializeComponent();
        }
    }
}
