namespace CyleDor
{
    using ChaojiZhiz.HelpersManager.InvokeHelpers;
    using CyleDor.Model;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class WebTypeForm : Form
    {
        public List<WebType> webTypeList;

        public WebTypeForm()
        {
            this.InitializeComponent();
        }
    }
}
