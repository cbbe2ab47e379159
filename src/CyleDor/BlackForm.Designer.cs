namespace CyleDor
{
    using CyleDor.Controls;
    using CyleDor.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class BlackForm
    {
        private IContainer components = null;
        private DataGridView dgvBlackList;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewLinkColumn Column4;
        private MyNetPage myNetPage1;
        private Label label1;
        private PictureBox picmainclose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dgvBlackList = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewLinkColumn();
            this.myNetPage1 = new MyNetPage();
            this.label1 = new Label();
            this.picmainclose = new PictureBox();
            ((ISupportInitialize) this.dgvBlackList).BeginInit();
            ((ISupportInitialize) this.picmainclose).BeginInit();
            base.SuspendLayout();
            this.dgvBlackList.AllowUserToAddRows = false;
            this.dgvBlackList.AllowUserToDeleteRows = false;
            this.dgvBlackList.BackgroundColor = Color.White;
            this.dgvBlackList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBlackList.Columns.AddRange(new DataGridViewColumn[] { this.Column1, this.Column2, this.Column3, this.Column4 });
            this.dgvBlackList.Location = new Point(12, 0x2b);
            this.dgvBlackList.MultiSelect = false;
            this.dgvBlackList.Name = "dgvBlackList";
            this.dgvBlackList.ReadOnly = true;
            this.dgvBlackList.RowHeadersVisible = false;
            this.dgvBlackList.RowTemplate.Height = 23;
            this.dgvBlackList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvBlackList.Size = new Size(0x268, 0x12c);
            this.dgvBlackList.TabIndex = 0;
            this.dgvBlackList.CellContentClick += new DataGridViewCellEventHandler(this.dgvBlackList_CellContentClick);
            this.Column1.HeaderText = "网站名称";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 150;
            this.Column2.HeaderText = "网站地址";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 200;
            this.Column3.HeaderText = "添加时间";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 150;
            this.Column4.HeaderText = "操作";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 80;
            this.myNetPage1.BackColor = Color.Transparent;
            this.myNetPage1.Location = new Point(12, 0x15d);
            this.myNetPage1.Name = "myNetPage1";
            this.myNetPage1.PageSize = 10;
            this.myNetPage1.Size = new Size(0x268, 0x1c);
            this.myNetPage1.TabIndex = 1;
            this.myNetPage1.Bind += new EventHandler(this.myNetPage1_Bind);
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x41, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "黑名单管理";
            this.picmainclose.Image = Resources.mainclose1;
            this.picmainclose.Location = new Point(0x26d, 0);
            this.picmainclose.Name = "picmainclose";
            this.picmainclose.Size = new Size(0x17, 0x17);
            this.picmainclose.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picmainclose.TabIndex = 3;
            this.picmainclose.TabStop = false;
            this.picmainclose.Click += new EventHandler(this.picmainclose_Click);
            this.picmainclose.MouseEnter += new EventHandler(this.picmainclose_MouseEnter);
            this.picmainclose.MouseLeave += new EventHandler(this.picmainclose_MouseLeave);
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackgroundImage = Resources.addwebform;
            base.ClientSize = new Size(0x284, 0x182);
            base.Controls.Add(this.picmainclose);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.myNetPage1);
            base.Controls.Add(this.dgvBlackList);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "BlackForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "黑名单管理";
            base.Load += new EventHandler(this.BlackForm_Load);
            ((ISupportInitialize) this.dgvBlackList).EndInit();
            ((ISupportInitialize) this.picmainclose).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
