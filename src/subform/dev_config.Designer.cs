namespace FalconDemo.subform
{
    partial class dev_config
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dev_config));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.iml_LightInd = new System.Windows.Forms.ImageList(this.components);
            this.tb_DevDesc = new System.Windows.Forms.TextBox();
            this.tb_DeviceAddr_new = new System.Windows.Forms.TextBox();
            this.button12 = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.tb_DeviceAddr = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tv_ConfigList = new System.Windows.Forms.TreeView();
            this.cms_treeList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsm_realign = new System.Windows.Forms.ToolStripMenuItem();
            this.dgv_paraList = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_FromSpecDevice = new System.Windows.Forms.Button();
            this.tb_ReadDev = new System.Windows.Forms.TextBox();
            this.btn_ReadFromDevice = new System.Windows.Forms.Button();
            this.btn_StoreDevice = new System.Windows.Forms.Button();
            this.DevChnSerNub = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevFunName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValueDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            this.cms_treeList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_paraList)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // iml_LightInd
            // 
            this.iml_LightInd.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iml_LightInd.ImageStream")));
            this.iml_LightInd.TransparentColor = System.Drawing.Color.Transparent;
            this.iml_LightInd.Images.SetKeyName(0, "0.png");
            this.iml_LightInd.Images.SetKeyName(1, "1.png");
            this.iml_LightInd.Images.SetKeyName(2, "2.png");
            this.iml_LightInd.Images.SetKeyName(3, "3.png");
            this.iml_LightInd.Images.SetKeyName(4, "4.png");
            this.iml_LightInd.Images.SetKeyName(5, "5.png");
            this.iml_LightInd.Images.SetKeyName(6, "6.png");
            this.iml_LightInd.Images.SetKeyName(7, "7.png");
            this.iml_LightInd.Images.SetKeyName(8, "8.png");
            this.iml_LightInd.Images.SetKeyName(9, "9.png");
            this.iml_LightInd.Images.SetKeyName(10, "10.png");
            this.iml_LightInd.Images.SetKeyName(11, "11.png");
            this.iml_LightInd.Images.SetKeyName(12, "12.png");
            this.iml_LightInd.Images.SetKeyName(13, "13.png");
            this.iml_LightInd.Images.SetKeyName(14, "14.png");
            this.iml_LightInd.Images.SetKeyName(15, "15.png");
            this.iml_LightInd.Images.SetKeyName(16, "16.png");
            this.iml_LightInd.Images.SetKeyName(17, "17.png");
            this.iml_LightInd.Images.SetKeyName(18, "18.png");
            // 
            // tb_DevDesc
            // 
            this.tb_DevDesc.Location = new System.Drawing.Point(202, 15);
            this.tb_DevDesc.MaxLength = 16;
            this.tb_DevDesc.Name = "tb_DevDesc";
            this.tb_DevDesc.Size = new System.Drawing.Size(140, 21);
            this.tb_DevDesc.TabIndex = 30;
            // 
            // tb_DeviceAddr_new
            // 
            this.tb_DeviceAddr_new.Location = new System.Drawing.Point(457, 17);
            this.tb_DeviceAddr_new.Name = "tb_DeviceAddr_new";
            this.tb_DeviceAddr_new.Size = new System.Drawing.Size(46, 21);
            this.tb_DeviceAddr_new.TabIndex = 29;
            this.tb_DeviceAddr_new.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // button12
            // 
            this.button12.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button12.Location = new System.Drawing.Point(6, 14);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(54, 24);
            this.button12.TabIndex = 28;
            this.button12.Text = "读取";
            this.button12.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(355, 21);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 27;
            this.label8.Text = "地址：";
            // 
            // button3
            // 
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button3.Location = new System.Drawing.Point(517, 14);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(66, 24);
            this.button3.TabIndex = 25;
            this.button3.Text = "修改地址";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // tb_DeviceAddr
            // 
            this.tb_DeviceAddr.Location = new System.Drawing.Point(402, 17);
            this.tb_DeviceAddr.Name = "tb_DeviceAddr";
            this.tb_DeviceAddr.ReadOnly = true;
            this.tb_DeviceAddr.Size = new System.Drawing.Size(49, 21);
            this.tb_DeviceAddr.TabIndex = 24;
            this.tb_DeviceAddr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // button2
            // 
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button2.Location = new System.Drawing.Point(66, 14);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(62, 24);
            this.button2.TabIndex = 0;
            this.button2.Text = "保存";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tb_DevDesc);
            this.groupBox1.Controls.Add(this.tb_DeviceAddr_new);
            this.groupBox1.Controls.Add(this.button12);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Controls.Add(this.tb_DeviceAddr);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Location = new System.Drawing.Point(208, -71);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(597, 47);
            this.groupBox1.TabIndex = 22;
            this.groupBox1.TabStop = false;
            // 
            // tv_ConfigList
            // 
            this.tv_ConfigList.ContextMenuStrip = this.cms_treeList;
            this.tv_ConfigList.Dock = System.Windows.Forms.DockStyle.Left;
            this.tv_ConfigList.FullRowSelect = true;
            this.tv_ConfigList.HideSelection = false;
            this.tv_ConfigList.ImageIndex = 0;
            this.tv_ConfigList.ImageList = this.iml_LightInd;
            this.tv_ConfigList.Location = new System.Drawing.Point(0, 0);
            this.tv_ConfigList.Name = "tv_ConfigList";
            this.tv_ConfigList.SelectedImageIndex = 0;
            this.tv_ConfigList.Size = new System.Drawing.Size(268, 669);
            this.tv_ConfigList.TabIndex = 23;
            this.tv_ConfigList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.Tv_ConfigList_AfterSelect);
            // 
            // cms_treeList
            // 
            this.cms_treeList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsm_realign});
            this.cms_treeList.Name = "cms_treeList";
            this.cms_treeList.Size = new System.Drawing.Size(125, 26);
            // 
            // tsm_realign
            // 
            this.tsm_realign.Name = "tsm_realign";
            this.tsm_realign.Size = new System.Drawing.Size(124, 22);
            this.tsm_realign.Text = "重新排序";
            this.tsm_realign.Click += new System.EventHandler(this.RearrangementToolStripMenuItem_Click);
            // 
            // dgv_paraList
            // 
            this.dgv_paraList.AllowUserToAddRows = false;
            this.dgv_paraList.AllowUserToDeleteRows = false;
            this.dgv_paraList.AllowUserToResizeColumns = false;
            this.dgv_paraList.AllowUserToResizeRows = false;
            this.dgv_paraList.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgv_paraList.ColumnHeadersHeight = 30;
            this.dgv_paraList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DevChnSerNub,
            this.DevFunName,
            this.sValue,
            this.ValueDesc});
            this.dgv_paraList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_paraList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgv_paraList.Location = new System.Drawing.Point(268, 35);
            this.dgv_paraList.MultiSelect = false;
            this.dgv_paraList.Name = "dgv_paraList";
            this.dgv_paraList.RowHeadersVisible = false;
            this.dgv_paraList.RowTemplate.Height = 30;
            this.dgv_paraList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_paraList.Size = new System.Drawing.Size(588, 634);
            this.dgv_paraList.TabIndex = 106;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_FromSpecDevice);
            this.panel1.Controls.Add(this.tb_ReadDev);
            this.panel1.Controls.Add(this.btn_ReadFromDevice);
            this.panel1.Controls.Add(this.btn_StoreDevice);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(268, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(588, 35);
            this.panel1.TabIndex = 107;
            // 
            // btn_FromSpecDevice
            // 
            this.btn_FromSpecDevice.AutoSize = true;
            this.btn_FromSpecDevice.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_FromSpecDevice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_FromSpecDevice.Location = new System.Drawing.Point(397, 5);
            this.btn_FromSpecDevice.Name = "btn_FromSpecDevice";
            this.btn_FromSpecDevice.Size = new System.Drawing.Size(87, 24);
            this.btn_FromSpecDevice.TabIndex = 111;
            this.btn_FromSpecDevice.Text = "读取指定设备";
            this.btn_FromSpecDevice.UseVisualStyleBackColor = true;
            this.btn_FromSpecDevice.Click += new System.EventHandler(this.Btn_FromSpecDevice_Click);
            // 
            // tb_ReadDev
            // 
            this.tb_ReadDev.Location = new System.Drawing.Point(291, 6);
            this.tb_ReadDev.Name = "tb_ReadDev";
            this.tb_ReadDev.Size = new System.Drawing.Size(100, 21);
            this.tb_ReadDev.TabIndex = 110;
            // 
            // btn_ReadFromDevice
            // 
            this.btn_ReadFromDevice.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_ReadFromDevice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_ReadFromDevice.Location = new System.Drawing.Point(142, 5);
            this.btn_ReadFromDevice.Name = "btn_ReadFromDevice";
            this.btn_ReadFromDevice.Size = new System.Drawing.Size(98, 24);
            this.btn_ReadFromDevice.TabIndex = 109;
            this.btn_ReadFromDevice.Text = "从设备读取";
            this.btn_ReadFromDevice.UseVisualStyleBackColor = true;
            this.btn_ReadFromDevice.Click += new System.EventHandler(this.Btn_Read_Click);
            // 
            // btn_StoreDevice
            // 
            this.btn_StoreDevice.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_StoreDevice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_StoreDevice.Location = new System.Drawing.Point(27, 5);
            this.btn_StoreDevice.Name = "btn_StoreDevice";
            this.btn_StoreDevice.Size = new System.Drawing.Size(97, 24);
            this.btn_StoreDevice.TabIndex = 108;
            this.btn_StoreDevice.Text = "保存到设备";
            this.btn_StoreDevice.UseVisualStyleBackColor = true;
            this.btn_StoreDevice.Click += new System.EventHandler(this.Btn_StoreDevice_Click);
            // 
            // DevChnSerNub
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.DevChnSerNub.DefaultCellStyle = dataGridViewCellStyle1;
            this.DevChnSerNub.HeaderText = "序号";
            this.DevChnSerNub.Name = "DevChnSerNub";
            this.DevChnSerNub.ReadOnly = true;
            this.DevChnSerNub.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DevChnSerNub.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DevChnSerNub.Width = 40;
            // 
            // DevFunName
            // 
            this.DevFunName.HeaderText = "参数";
            this.DevFunName.Name = "DevFunName";
            this.DevFunName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DevFunName.Width = 220;
            // 
            // sValue
            // 
            this.sValue.HeaderText = "配置值";
            this.sValue.Name = "sValue";
            this.sValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.sValue.Width = 230;
            // 
            // ValueDesc
            // 
            this.ValueDesc.HeaderText = "命令";
            this.ValueDesc.Name = "ValueDesc";
            this.ValueDesc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ValueDesc.Width = 80;
            // 
            // dev_config
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(856, 669);
            this.Controls.Add(this.dgv_paraList);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tv_ConfigList);
            this.MaximizeBox = false;
            this.Name = "dev_config";
            this.Text = "dev_config";
            this.Load += new System.EventHandler(this.Dev_config_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.cms_treeList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_paraList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ImageList iml_LightInd;
        private System.Windows.Forms.TextBox tb_DevDesc;
        private System.Windows.Forms.TextBox tb_DeviceAddr_new;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.TextBox tb_DeviceAddr;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TreeView tv_ConfigList;
        private System.Windows.Forms.DataGridView dgv_paraList;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btn_ReadFromDevice;
        private System.Windows.Forms.Button btn_StoreDevice;
        private System.Windows.Forms.Button btn_FromSpecDevice;
        private System.Windows.Forms.TextBox tb_ReadDev;
        private System.Windows.Forms.ContextMenuStrip cms_treeList;
        private System.Windows.Forms.ToolStripMenuItem tsm_realign;
        private System.Windows.Forms.DataGridViewTextBoxColumn DevChnSerNub;
        private System.Windows.Forms.DataGridViewTextBoxColumn DevFunName;
        private System.Windows.Forms.DataGridViewTextBoxColumn sValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValueDesc;
    }
}
