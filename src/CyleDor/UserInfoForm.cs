namespace CyleDor
{
    using ChaojiZhiz.HelpersManager.InvokeHelpers;
    using CyleDor.Model;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class UserInfoForm : Form
    {
        public Users user;
        public CjUsers cjuser;

        public UserInfoForm()
        {
            this.InitializeComponent();
        }
    }
}
