namespace CyleDor
{
    using ChaojiZhiz.HelpersManager.InvokeHelpers;
    using CyleDor.Model;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class MessageForm : Form
    {
        public WebMessage message;
        public DingWeiHandler dingweihandler;

        public MessageForm()
        {
            this.InitializeComponent();
        }
    }
}
