namespace CyleDor
{
    using ChaojiZhiz.HelpersManager.InvokeHelpers;
    using CyleDor.Model;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class DownLinkForm : Form
    {
        public WebApplication webapp;
        public InvokeHandler BdPassInvokeHandler;
        public DownLinkMessageHandler DownLinkMessaeInvokeHendler;

        public DownLinkForm()
        {
            this.InitializeComponent();
        }
    }
}
