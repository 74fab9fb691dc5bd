namespace FalconDemo.ViewModel
{
    partial class MainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ts_Status = new System.Windows.Forms.ToolStrip();
            this.btn_KNXConnect = new System.Windows.Forms.ToolStripButton();
            this.tsl_Ind = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsl_WaitCmd = new System.Windows.Forms.ToolStripLabel();
            this.tsl_Cmdwaitcnt = new System.Windows.Forms.ToolStripLabel();
            this.tsl_BusInfo = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.tm_Routinue = new System.Windows.Forms.Timer(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tp_Device = new System.Windows.Forms.TabPage();
            this.tp_test = new System.Windows.Forms.TabPage();
            this.tp_monitor = new System.Windows.Forms.TabPage();
            this.cb_DevList = new System.Windows.Forms.ComboBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.配置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_applyDevCfg = new System.Windows.Forms.ToolStripMenuItem();
            this.导出设备配置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dALIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.配置读取所有配置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.同步所有设备ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.初始化总线ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.初始化无地址ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除设备地址ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.终止操作ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.语言ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.英语ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.中文简体ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.germanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsm_Channel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsm_Channel1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsm_Channel2 = new System.Windows.Forms.ToolStripMenuItem();
            this.扫描网关ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_DaliConnect = new System.Windows.Forms.Button();
            this.ts_Status.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ts_Status
            // 
            resources.ApplyResources(this.ts_Status, "ts_Status");
            this.ts_Status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_KNXConnect,
            this.tsl_Ind,
            this.toolStripLabel1,
            this.toolStripSeparator3,
            this.tsl_WaitCmd,
            this.tsl_Cmdwaitcnt,
            this.tsl_BusInfo,
            this.toolStripButton1});
            this.ts_Status.Name = "ts_Status";
            this.ts_Status.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.Ts_Status_ItemClicked);
            // 
            // btn_KNXConnect
            // 
            this.btn_KNXConnect.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.btn_KNXConnect, "btn_KNXConnect");
            this.btn_KNXConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btn_KNXConnect.Name = "btn_KNXConnect";
            this.btn_KNXConnect.Click += new System.EventHandler(this.Btn_KNXConnect_Click);
            // 
            // tsl_Ind
            // 
            resources.ApplyResources(this.tsl_Ind, "tsl_Ind");
            this.tsl_Ind.Name = "tsl_Ind";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsl_WaitCmd
            // 
            resources.ApplyResources(this.tsl_WaitCmd, "tsl_WaitCmd");
            this.tsl_WaitCmd.Name = "tsl_WaitCmd";
            // 
            // tsl_Cmdwaitcnt
            // 
            resources.ApplyResources(this.tsl_Cmdwaitcnt, "tsl_Cmdwaitcnt");
            this.tsl_Cmdwaitcnt.Name = "tsl_Cmdwaitcnt";
            // 
            // tsl_BusInfo
            // 
            this.tsl_BusInfo.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsl_BusInfo.Name = "tsl_BusInfo";
            resources.ApplyResources(this.tsl_BusInfo, "tsl_BusInfo");
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            // 
            // tm_Routinue
            // 
            this.tm_Routinue.Enabled = true;
            this.tm_Routinue.Interval = 200;
            this.tm_Routinue.Tick += new System.EventHandler(this.tm_Routinue_Tick);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tp_Device);
            this.tabControl1.Controls.Add(this.tp_test);
            this.tabControl1.Controls.Add(this.tp_monitor);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tp_Device
            // 
            resources.ApplyResources(this.tp_Device, "tp_Device");
            this.tp_Device.Name = "tp_Device";
            this.tp_Device.UseVisualStyleBackColor = true;
            // 
            // tp_test
            // 
            resources.ApplyResources(this.tp_test, "tp_test");
            this.tp_test.Name = "tp_test";
            this.tp_test.UseVisualStyleBackColor = true;
            // 
            // tp_monitor
            // 
            resources.ApplyResources(this.tp_monitor, "tp_monitor");
            this.tp_monitor.Name = "tp_monitor";
            this.tp_monitor.UseVisualStyleBackColor = true;
            // 
            // cb_DevList
            // 
            resources.ApplyResources(this.cb_DevList, "cb_DevList");
            this.cb_DevList.FormattingEnabled = true;
            this.cb_DevList.Name = "cb_DevList";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.配置ToolStripMenuItem,
            this.dALIToolStripMenuItem,
            this.终止操作ToolStripMenuItem,
            this.语言ToolStripMenuItem,
            this.tsm_Channel,
            this.扫描网关ToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // 配置ToolStripMenuItem
            // 
            resources.ApplyResources(this.配置ToolStripMenuItem, "配置ToolStripMenuItem");
            this.配置ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_applyDevCfg,
            this.导出设备配置ToolStripMenuItem});
            this.配置ToolStripMenuItem.Name = "配置ToolStripMenuItem";
            // 
            // tsmi_applyDevCfg
            // 
            this.tsmi_applyDevCfg.Name = "tsmi_applyDevCfg";
            resources.ApplyResources(this.tsmi_applyDevCfg, "tsmi_applyDevCfg");
            this.tsmi_applyDevCfg.Click += new System.EventHandler(this.tsmi_applyDevCfg_Click);
            // 
            // 导出设备配置ToolStripMenuItem
            // 
            this.导出设备配置ToolStripMenuItem.Name = "导出设备配置ToolStripMenuItem";
            resources.ApplyResources(this.导出设备配置ToolStripMenuItem, "导出设备配置ToolStripMenuItem");
            this.导出设备配置ToolStripMenuItem.Click += new System.EventHandler(this.导出设备配置ToolStripMenuItem_Click);
            // 
            // dALIToolStripMenuItem
            // 
            resources.ApplyResources(this.dALIToolStripMenuItem, "dALIToolStripMenuItem");
            this.dALIToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.配置读取所有配置ToolStripMenuItem,
            this.同步所有设备ToolStripMenuItem,
            this.初始化总线ToolStripMenuItem,
            this.初始化无地址ToolStripMenuItem,
            this.删除设备地址ToolStripMenuItem});
            this.dALIToolStripMenuItem.Name = "dALIToolStripMenuItem";
            // 
            // 配置读取所有配置ToolStripMenuItem
            // 
            this.配置读取所有配置ToolStripMenuItem.Name = "配置读取所有配置ToolStripMenuItem";
            resources.ApplyResources(this.配置读取所有配置ToolStripMenuItem, "配置读取所有配置ToolStripMenuItem");
            this.配置读取所有配置ToolStripMenuItem.Click += new System.EventHandler(this.配置读取所有配置ToolStripMenuItem_Click);
            // 
            // 同步所有设备ToolStripMenuItem
            // 
            this.同步所有设备ToolStripMenuItem.Name = "同步所有设备ToolStripMenuItem";
            resources.ApplyResources(this.同步所有设备ToolStripMenuItem, "同步所有设备ToolStripMenuItem");
            this.同步所有设备ToolStripMenuItem.Click += new System.EventHandler(this.同步所有设备ToolStripMenuItem_Click);
            // 
            // 初始化总线ToolStripMenuItem
            // 
            this.初始化总线ToolStripMenuItem.Name = "初始化总线ToolStripMenuItem";
            resources.ApplyResources(this.初始化总线ToolStripMenuItem, "初始化总线ToolStripMenuItem");
            this.初始化总线ToolStripMenuItem.Click += new System.EventHandler(this.初始化总线ToolStripMenuItem_Click);
            // 
            // 初始化无地址ToolStripMenuItem
            // 
            this.初始化无地址ToolStripMenuItem.Name = "初始化无地址ToolStripMenuItem";
            resources.ApplyResources(this.初始化无地址ToolStripMenuItem, "初始化无地址ToolStripMenuItem");
            this.初始化无地址ToolStripMenuItem.Click += new System.EventHandler(this.初始化无地址ToolStripMenuItem_Click);
            // 
            // 删除设备地址ToolStripMenuItem
            // 
            this.删除设备地址ToolStripMenuItem.Name = "删除设备地址ToolStripMenuItem";
            resources.ApplyResources(this.删除设备地址ToolStripMenuItem, "删除设备地址ToolStripMenuItem");
            this.删除设备地址ToolStripMenuItem.Click += new System.EventHandler(this.删除设备地址ToolStripMenuItem_Click);
            // 
            // 终止操作ToolStripMenuItem
            // 
            resources.ApplyResources(this.终止操作ToolStripMenuItem, "终止操作ToolStripMenuItem");
            this.终止操作ToolStripMenuItem.Checked = true;
            this.终止操作ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.终止操作ToolStripMenuItem.Name = "终止操作ToolStripMenuItem";
            this.终止操作ToolStripMenuItem.Click += new System.EventHandler(this.终止操作ToolStripMenuItem_Click);
            // 
            // 语言ToolStripMenuItem
            // 
            resources.ApplyResources(this.语言ToolStripMenuItem, "语言ToolStripMenuItem");
            this.语言ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.英语ToolStripMenuItem,
            this.中文简体ToolStripMenuItem,
            this.germanToolStripMenuItem});
            this.语言ToolStripMenuItem.Name = "语言ToolStripMenuItem";
            // 
            // 英语ToolStripMenuItem
            // 
            this.英语ToolStripMenuItem.Name = "英语ToolStripMenuItem";
            resources.ApplyResources(this.英语ToolStripMenuItem, "英语ToolStripMenuItem");
            this.英语ToolStripMenuItem.Click += new System.EventHandler(this.英语ToolStripMenuItem_Click);
            // 
            // 中文简体ToolStripMenuItem
            // 
            this.中文简体ToolStripMenuItem.Name = "中文简体ToolStripMenuItem";
            resources.ApplyResources(this.中文简体ToolStripMenuItem, "中文简体ToolStripMenuItem");
            this.中文简体ToolStripMenuItem.Click += new System.EventHandler(this.中文简体ToolStripMenuItem_Click);
            // 
            // germanToolStripMenuItem
            // 
            this.germanToolStripMenuItem.Name = "germanToolStripMenuItem";
            resources.ApplyResources(this.germanToolStripMenuItem, "germanToolStripMenuItem");
            this.germanToolStripMenuItem.Click += new System.EventHandler(this.germanToolStripMenuItem_Click);
            // 
            // tsm_Channel
            // 
            resources.ApplyResources(this.tsm_Channel, "tsm_Channel");
            this.tsm_Channel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsm_Channel1,
            this.tsm_Channel2});
            this.tsm_Channel.Name = "tsm_Channel";
            // 
            // tsm_Channel1
            // 
            this.tsm_Channel1.Name = "tsm_Channel1";
            resources.ApplyResources(this.tsm_Channel1, "tsm_Channel1");
            this.tsm_Channel1.Click += new System.EventHandler(this.Tsm_Channel1_Click);
            // 
            // tsm_Channel2
            // 
            this.tsm_Channel2.Name = "tsm_Channel2";
            resources.ApplyResources(this.tsm_Channel2, "tsm_Channel2");
            this.tsm_Channel2.Click += new System.EventHandler(this.Tsm_Channel2_Click);
            // 
            // 扫描网关ToolStripMenuItem
            // 
            resources.ApplyResources(this.扫描网关ToolStripMenuItem, "扫描网关ToolStripMenuItem");
            this.扫描网关ToolStripMenuItem.Name = "扫描网关ToolStripMenuItem";
            this.扫描网关ToolStripMenuItem.Click += new System.EventHandler(this.扫描网关ToolStripMenuItem_Click);
            // 
            // btn_DaliConnect
            // 
            resources.ApplyResources(this.btn_DaliConnect, "btn_DaliConnect");
            this.btn_DaliConnect.Name = "btn_DaliConnect";
            this.btn_DaliConnect.UseVisualStyleBackColor = true;
            this.btn_DaliConnect.Click += new System.EventHandler(this.Btn_DaliConnect_Click);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.ts_Status);
            this.Controls.Add(this.cb_DevList);
            this.Controls.Add(this.btn_DaliConnect);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ts_Status.ResumeLayout(false);
            this.ts_Status.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.ToolStrip ts_Status;
        private System.Windows.Forms.ToolStripButton btn_KNXConnect;
        private System.Windows.Forms.Timer tm_Routinue;
        private System.Windows.Forms.ToolStripLabel tsl_Ind;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tp_Device;
        private System.Windows.Forms.TabPage tp_test;
        private System.Windows.Forms.TabPage tp_monitor;
        private System.Windows.Forms.ComboBox cb_DevList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripLabel1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 扫描网关ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 配置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 导出设备配置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmi_applyDevCfg;
        private System.Windows.Forms.ToolStripMenuItem dALIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 配置读取所有配置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 同步所有设备ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 初始化总线ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 初始化无地址ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 终止操作ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 语言ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 中文简体ToolStripMenuItem;
        private System.Windows.Forms.ToolStripLabel tsl_WaitCmd;
        private System.Windows.Forms.ToolStripLabel tsl_Cmdwaitcnt;
        private System.Windows.Forms.ToolStripMenuItem tsm_Channel;
        private System.Windows.Forms.ToolStripMenuItem tsm_Channel1;
        private System.Windows.Forms.ToolStripMenuItem tsm_Channel2;
        private System.Windows.Forms.Button btn_DaliConnect;
        private System.Windows.Forms.ToolStripLabel tsl_BusInfo;
        private System.Windows.Forms.ToolStripMenuItem 删除设备地址ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 英语ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem germanToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
    }
}
