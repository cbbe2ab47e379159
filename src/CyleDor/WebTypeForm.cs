namespace CyleDor
{
    using CyleDor.EntityManagers;
    using CyleDor.Properties;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// Picks categories for AddWebForm. webTypeList is the caller's own list: it is refilled on
    /// confirm and left as it was when the dialog is closed another way.
    /// </summary>
    public partial class WebTypeForm : Form
    {
        public List<WebType> webTypeList;

        public WebTypeForm()
        {
            this.InitializeComponent();
        }

        private void WebTypeForm_Load(object sender, EventArgs e)
        {
            // The caller's entries may carry only Id (AddWebForm.ShowUp), so they are matched on Id.
            foreach (WebType type in EntityManager.GetWebTypeList())
            {
                this.clbWebType.Items.Add(type, this.webTypeList.Exists(t => t.Id == type.Id));
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.webTypeList.Clear();
            foreach (WebType type in this.clbWebType.CheckedItems)
            {
                this.webTypeList.Add(type);
            }
            base.Close();
        }

        private void picmainclose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void picmainclose_MouseEnter(object sender, EventArgs e)
        {
            this.picmainclose.Image = Resources.mainclose2;
        }

        private void picmainclose_MouseLeave(object sender, EventArgs e)
        {
            this.picmainclose.Image = Resources.mainclose1;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x201)
            {
                m.Msg = 0xa1;
                m.LParam = IntPtr.Zero;
                m.WParam = new IntPtr(2);
            }
            base.WndProc(ref m);
        }
    }
}
