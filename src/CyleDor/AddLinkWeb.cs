namespace CyleDor
{
    using ChaojiZhiz.HelpersManager.InvokeHelpers;
    using CyleDor.Model;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class AddLinkWeb : Form
    {
        public InvokeHandler BdLinkWeb;
        public int linkindex;
        public int rowindex;
        public UpLinkWebHandler UpBdLinkWeb;

        public AddLinkWeb()
        {
            this.InitializeComponent();
        }
    }
}
