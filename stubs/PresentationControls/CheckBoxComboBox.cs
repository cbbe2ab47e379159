// Stand-in for the third-party checkable combo box (not the original code): a combo box whose
// drop-down is a checked list of the wrapped items; its Text is the checked names joined by " & ".
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

namespace PresentationControls
{
    public class CheckBoxComboBox : ComboBox
    {
        private IList source;
        private CheckedListBox checkedList = new CheckedListBox();
        private ToolStripDropDown popup = new ToolStripDropDown();
        private int dropDownHeight = 200;

        public CheckBoxComboBox()
        {
            this.checkedList.CheckOnClick = true;
            this.checkedList.BorderStyle = BorderStyle.None;
            this.checkedList.ItemCheck += this.CheckedList_ItemCheck;
            ToolStripControlHost host = new ToolStripControlHost(this.checkedList);
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            this.popup.Padding = Padding.Empty;
            this.popup.Items.Add(host);
        }

        /// <summary>
        /// The wrapped list (a ListSelectionWrapper); it is not bound to the combo box itself.
        /// </summary>
        public new object DataSource
        {
            get { return this.source; }
            set
            {
                this.source = value as IList;
                this.checkedList.Items.Clear();
                if (this.source != null)
                {
                    foreach (object wrapper in this.source)
                    {
                        this.checkedList.Items.Add(Member(wrapper, "Name"), (bool)Member(wrapper, "Selected"));
                    }
                }
            }
        }

        public string DisplayMemberSingleItem { get; set; }

        public new string DisplayMember { get; set; }

        public new string ValueMember { get; set; }

        public new int DropDownHeight
        {
            get { return this.dropDownHeight; }
            set { this.dropDownHeight = value; }
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            this.BeginInvoke(new MethodInvoker(delegate
            {
                this.DroppedDown = false;
                this.checkedList.Width = this.Width;
                this.checkedList.Height = Math.Min(this.dropDownHeight, Math.Max(1, this.checkedList.Items.Count) * this.checkedList.ItemHeight + 4);
                this.popup.Show(this, 0, this.Height);
            }));
        }

        private void CheckedList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            object wrapper = this.source[e.Index];
            wrapper.GetType().GetProperty("Selected").SetValue(wrapper, e.NewValue == CheckState.Checked, null);
            this.Text = (string)Member(this.source, "NameConcatenated");
        }

        private static object Member(object obj, string name)
        {
            return obj.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance).GetValue(obj, null);
        }
    }
}
