namespace CyleDor
{
    using ChaojiZhiz.HelpersManager.InvokeHelpers;
    using CyleDor.Model;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class AgreeForm : Form
    {
        public WebApplication webapp;
        public Web web;
        public InvokeHandler BdWebAppHandler;

        public AgreeForm()
        {
            this.InitializeComponent();
        }
    }
}
