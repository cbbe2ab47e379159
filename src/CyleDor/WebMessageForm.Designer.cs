namespace CyleDor
{
    using CyleDor.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class WebMessageForm
    {
        private IContainer components = null;
        private Button button1;
        private DataGridViewCheckBoxColumn Column1;
        private DataGridViewLinkColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridView dgvMessageList;
        private Label label1;
        private Label lblcontent;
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
            this.label1 = new Label();
            this.picmainclose = new PictureBox();
            this.dgvMessageList = new DataGridView();
            this.Column1 = new DataGridViewCheckBoxColumn();
            this.Column2 = new DataGridViewLinkColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.lblcontent = new Label();
            this.button1 = new Button();
            ((ISupportInitialize) this.picmainclose).BeginInit();
            ((ISupportInitialize) this.dgvMessageList).BeginInit();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x35, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "我的消息";
            this.picmainclose.Image = Resources.mainclose1;
            this.picmainclose.Location = new Point(0x219, 0);
            this.picmainclose.Name = "picmainclose";
            this.picmainclose.Size = new Size(0x17, 0x17);
            this.picmainclose.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picmainclose.TabIndex = 1;
            this.picmainclose.TabStop = false;
            this.picmainclose.Click += new EventHandler(this.picmainclose_Click);
            this.picmainclose.MouseEnter += new EventHandler(this.picmainclose_MouseEnter);
            this.picmainclose.MouseLeave += new EventHandler(this.picmainclose_MouseLeave);
            this.dgvMessageList.AllowUserToAddRows = false;
            this.dgvMessageList.AllowUserToDeleteRows = false;
            this.dgvMessageList.BackgroundColor = Color.White;
            this.dgvMessageList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMessageList.Columns.AddRange(new DataGridViewColumn[] { this.Column1, this.Column2, this.Column3, this.Column4 });
            this.dgvMessageList.Location = new Point(12, 0x24);
            this.dgvMessageList.Name = "dgvMessageList";
            this.dgvMessageList.RowHeadersVisible = false;
            this.dgvMessageList.RowTemplate.Height = 0x17;
            this.dgvMessageList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvMessageList.Size = new Size(0x220, 0xf0);
            this.dgvMessageList.TabIndex = 2;
            this.dgvMessageList.CellContentClick += new DataGridViewCellEventHandler(this.dgvMessageList_CellContentClick);
            this.Column1.HeaderText = "选择";
            this.Column1.Name = "Column1";
            this.Column1.Width = 50;
            this.Column2.HeaderText = "标题";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 260;
            this.Column3.HeaderText = "时间";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 150;
            this.Column4.HeaderText = "状态";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 60;
            this.lblcontent.BackColor = Color.White;
            this.lblcontent.BorderStyle = BorderStyle.FixedSingle;
            this.lblcontent.Location = new Point(12, 0x11a);
            this.lblcontent.Name = "lblcontent";
            this.lblcontent.Size = new Size(0x220, 0x3c);
            this.lblcontent.TabIndex = 3;
            this.button1.Location = new Point(0x1c6, 0x160);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0x66, 0x17);
            this.button1.TabIndex = 4;
            this.button1.Text = "删除选中";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackgroundImage = Resources.addwebform;
            base.ClientSize = new Size(0x238, 0x180);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.lblcontent);
            base.Controls.Add(this.dgvMessageList);
            base.Controls.Add(this.picmainclose);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "WebMessageForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "我的消息";
            base.Load += new EventHandler(this.WebMessageForm_Load);
            ((ISupportInitialize) this.picmainclose).EndInit();
            ((ISupportInitialize) this.dgvMessageList).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
