/*
 * A debugging window for the bus: hex byte sequences typed into three text boxes are parsed and
 * each is sent as one command through devRes.dalireq.bus_one_cmd. Incoming traffic is pushed in by
 * other code through add_to_dali_debug, which splits raw bytes into rows of 16 for
 * add_to_debug_list, and add_to_dali_status, which appends timestamped lines. The constructor must
 * run InitializeComponent before Init_Lvt, which creates the six list view columns.
 * add_to_debug_list and update_form_language return early until those columns exist. The counters
 * mListIndex and mDaliStatusListCnt keep both lists bounded by clearing them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using FalconDemo.ViewModel;

namespace FalconDemo.subform
{
	/// <summary>
	/// 总线调试监视窗口
	/// </summary>
	public class dev_monitor : System.Windows.Forms.Form
	{
		#region Controls
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btn_SendCmd;
		private System.Windows.Forms.TextBox tb_cmd1;
		private System.Windows.Forms.Button btn_Clear;
		private System.Windows.Forms.ListBox lb_DaliStatus;
		#endregion
		ViewModel.MainForm nMainForm;
		private System.Windows.Forms.ListView lv_DebugOut;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ImageList iml_Height;
		private System.Windows.Forms.Button btn_StopScroll;
		private System.Windows.Forms.Button btn_SendCmd2;
		private System.Windows.Forms.TextBox tb_cmd2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btn_delDevAddr;
		private System.Windows.Forms.Button btn_SendCmd3;
		private System.Windows.Forms.TextBox tb_cmd3;
		private System.Windows.Forms.ComboBox cb_RemoveAddr;
		/// <summary>
		/// Rows added to lv_DebugOut since the last clear; it drives the shown row number, the
		/// alternating colour and the clear at 1000.
		/// </summary>
		private int mListIndex = 0;
		/// <summary>
		/// Toggled by Btn_StopScroll_Click; while true, each new row is scrolled into view.
		/// </summary>
		bool mScrollList = true;
		private int mDaliStatusListCnt = 0;

		#region Init
		public dev_monitor(ViewModel.MainForm pForm)
		{
			InitializeComponent();
			nMainForm = pForm;
			Init_Lvt();
		}


		private void Monitor_Load(object sender, System.EventArgs e)
		{
		}

		private void Init_Lvt() 
		{
			lv_DebugOut.MultiSelect = false;
			// This zero-width first column shows the item's own text, which add_to_debug_list
			// leaves empty, so visible data starts at sub-item 1 and update_form_language relabels
			// columns 1 to 5.
			lv_DebugOut.Columns.Add("Head", 0, HorizontalAlignment.Center);
			lv_DebugOut.Columns.Add("序号", 50, HorizontalAlignment.Center);
            lv_DebugOut.Columns.Add("时间", 120, HorizontalAlignment.Center);
            lv_DebugOut.Columns.Add("地址", 80, HorizontalAlignment.Center);
            lv_DebugOut.Columns.Add("信息", 200, HorizontalAlignment.Left);
            lv_DebugOut.Columns.Add("原始数据", 350, HorizontalAlignment.Left);
			lv_DebugOut.FullRowSelect = true;
			lv_DebugOut.GridLines = true;			
			lv_DebugOut.Items.Clear();
			
			// Item i holds the value i, so Btn_delDevAddr_Click can use SelectedIndex as the
			// address.
			for (int i = 0; i < 64; i++)
			{
				cb_RemoveAddr.Items.Add(i);
			}
			cb_RemoveAddr.SelectedIndex = 0;
		}

		#endregion

		/// <summary>
		/// Tokens are split on single spaces and parsed as hex, keeping the low 8 bits, e.g. "A3 FF
		/// 00 01" gives {0xA3,0xFF,0x00,0x01}. If any token fails to parse, an error box is shown
		/// and nothing is sent.
		/// </summary>
		void send_dali_cmd(string nText)
		{
			string[] nValues = nText.Split(' ');		
			byte[] nTmpValues = new byte[nValues.Length];
			try
			{
				for (int i = 0; i < nValues.Length; i++)
				{
					nTmpValues[i] = (byte)(System.Convert.ToInt16(nValues[i], 16) & 0xff);
				}
			}
			catch
			{
				MessageBox.Show(devRes.devlang.GetLangDesc("message_Input_Error"));
				return;
			}
			devRes.dalireq.bus_one_cmd(nTmpValues);
		}

		#region Output
		private void Btn_SendCmd_Click(object sender, System.EventArgs e)
		{		
			send_dali_cmd(tb_cmd1.Text);
		}

		public void add_to_dali_status(string pstring)
		{
			// Clears only once the count passes 100, so the box holds up to 101 lines before
			// numbering restarts at 1.
			if (mDaliStatusListCnt > 100)
			{
				lb_DaliStatus.Items.Clear();
				mDaliStatusListCnt = 0;
			}
			mDaliStatusListCnt ++;
			lb_DaliStatus.Items.Add(mDaliStatusListCnt.ToString() + "--" + DateTime.Now.ToString("HH:mm:ss fff") + " : " + pstring );
		}

		/// <summary>
		/// 调试模式输出
		/// </summary>
		private void add_to_debug_list(int pAddr,string pbytes,string pMsg)
		{
			if (lv_DebugOut == null)
			{
				return;
			}
			if (lv_DebugOut.Columns.Count < 6)
			{
				return;
			}

			// Caps the view at 1000 rows, then numbering and colours restart from zero.
			if (mListIndex >= 1000)
			{
				lv_DebugOut.Items.Clear();
				mListIndex = 0;
			}
			ListViewItem lvi = new ListViewItem();
			lvi.SubItems.Add(string.Format("{0}", (mListIndex + 1).ToString()));
            lvi.SubItems.Add(DateTime.Now.ToString("HH:mm:ss fff"));
			// Addresses above 63 show "-"; others are shown 1-based, e.g. address 0 appears as 1.
			if (pAddr > 63)
			{
				lvi.SubItems.Add("-");
			}
			else
			{
				lvi.SubItems.Add(string.Format("{0}",(pAddr + 1)));
			}
			lvi.SubItems.Add(pMsg);
			lvi.SubItems.Add(pbytes);
			if ((mListIndex % 2) == 0)
			{
				lvi.BackColor = Color.LightBlue;
			}
			else
			{
				lvi.BackColor = Color.Cyan;
			}
			lv_DebugOut.Items.Add(lvi);
			if (mScrollList)
			{
					lv_DebugOut.Items[lv_DebugOut.Items.Count - 1].EnsureVisible();
			}
			
			mListIndex ++;
		}

		/// <summary>
		/// Each 16 bytes become one row with the same address and message, e.g. 20 bytes give a row
		/// of 16 and a row of 4. Every byte is followed by a comma. An empty array adds no row.
		/// </summary>
		public void add_to_dali_debug(byte pAddr,byte[] pBytes,string pstring)
		{
			string s = "";
			for (int i = 0;i < pBytes.Length;i++)
			{
				s += pBytes[i].ToString("X2") + ",";
				if ((i % 16) == 15)
				{
					add_to_debug_list(pAddr,s,pstring);
					s = "";
				}	
			}
			if (s != "")
			{
				add_to_debug_list(pAddr,s,pstring);
			}			
		}


		/// <summary>
		/// byte[] to string
		/// </summary>
		/// <param name="bytes">byte[]</param>
		/// <returns>string</returns>

		private string BytesToHexString(byte[] bytes)
		{
			// Joins the bytes as two-digit hex with commas between them and no trailing comma,
			// e.g. {0x0A,0xFF} gives "0A,FF"; null gives "".
			string returnStr = string.Empty;
			if (bytes != null)
			{
				for (int i = 0; i < bytes.Length; i++)
				{
					returnStr += bytes[i].ToString("X2");
					if (i != (bytes.Length - 1))
					{
						returnStr += (char)',';
					}
				}
				return returnStr;
			}
			return "";
		}

		#endregion

		private void Btn_Clear_Click(object sender, System.EventArgs e)
		{
			lv_DebugOut.Items.Clear();
			// Resetting the index restarts row numbering and the colour alternation.
			mListIndex = 0;
		}
		#region Language

		/// <summary>
		/// 更新菜单语言
		/// </summary>
		public void update_form_language()
		{
			// Returns early until Init_Lvt has created the columns indexed below.
			if (lv_DebugOut == null)
			{
				return;
			}
			if (lv_DebugOut.Columns.Count < 6)
			{
				return;
			}
			btn_SendCmd.Text = FalconDemo.devRes.devlang.GetLangDesc("msendcmd") + FalconDemo.devRes.devlang.GetLangDesc("space") + "1";
			btn_SendCmd2.Text = FalconDemo.devRes.devlang.GetLangDesc("msendcmd") + FalconDemo.devRes.devlang.GetLangDesc("space") + "2";
			btn_SendCmd3.Text = FalconDemo.devRes.devlang.GetLangDesc("msendcmd") + FalconDemo.devRes.devlang.GetLangDesc("space") + "3";
			label1.Text = FalconDemo.devRes.devlang.GetLangDesc("monitor_message1");
			btn_delDevAddr.Text = FalconDemo.devRes.devlang.GetLangDesc("btn_delDevAddr");
			
			btn_Clear.Text = FalconDemo.devRes.devlang.GetLangDesc("mclear");
			btn_StopScroll.Text = FalconDemo.devRes.devlang.GetLangDesc("mscrollss");
			lv_DebugOut.Columns[1].Text = FalconDemo.devRes.devlang.GetLangDesc("mid");
			lv_DebugOut.Columns[2].Text = FalconDemo.devRes.devlang.GetLangDesc("mtime");
			lv_DebugOut.Columns[3].Text = FalconDemo.devRes.devlang.GetLangDesc("maddr");
			lv_DebugOut.Columns[4].Text = FalconDemo.devRes.devlang.GetLangDesc("mmsg");
			lv_DebugOut.Columns[5].Text = FalconDemo.devRes.devlang.GetLangDesc("mraw");
			// Empties the debug list after relabelling.
			Btn_Clear_Click(null,null);			
		}

		#endregion Language


		private void GroupBox1_Enter(object sender, System.EventArgs e)
		{
			
		}

		private void Tb_cmd1_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void Lb_DaliStatus_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		private void Lv_DebugOut_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		private void Btn_StopScroll_Click(object sender, System.EventArgs e)
		{
			mScrollList = ! mScrollList;
		}

		private void Btn_SendCmd2_Click(object sender, System.EventArgs e)
		{
			send_dali_cmd(tb_cmd2.Text);
		}

		private void Btn_SendCmd3_Click(object sender, System.EventArgs e)
		{
			send_dali_cmd(tb_cmd3.Text);
		}

		private void Btn_delDevAddr_Click(object sender, System.EventArgs e)
		{
			string message=FalconDemo.devRes.devlang.GetLangDesc("monitor_message2");//消息内容,
            string caption=FalconDemo.devRes.devlang.GetLangDesc("monitor_message3");//消息标题
            if (MessageBox.Show(message,caption,MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
            {
				return;
            }
			// After confirmation, three fixed commands are sent in this order, each parsed
			// separately. The third starts with SelectedIndex*2+1 in hex, e.g. index 5 gives "0B
			// 80 00 01".
			send_dali_cmd("A1 00 00 01");
			send_dali_cmd("A3 FF 00 01");
			send_dali_cmd((cb_RemoveAddr.SelectedIndex * 2 + 1).ToString("X2") + " 80 00 01");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// lv_DebugOut is docked Fill and groupBox1 Top. The controls are added to the form in that
		/// order, list view first.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btn_SendCmd = new System.Windows.Forms.Button();
			this.tb_cmd1 = new System.Windows.Forms.TextBox();
			this.btn_Clear = new System.Windows.Forms.Button();
			this.lb_DaliStatus = new System.Windows.Forms.ListBox();
			this.lv_DebugOut = new System.Windows.Forms.ListView();
			this.iml_Height = new System.Windows.Forms.ImageList(this.components);
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cb_RemoveAddr = new System.Windows.Forms.ComboBox();
			this.btn_delDevAddr = new System.Windows.Forms.Button();
			this.btn_SendCmd3 = new System.Windows.Forms.Button();
			this.tb_cmd3 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btn_SendCmd2 = new System.Windows.Forms.Button();
			this.tb_cmd2 = new System.Windows.Forms.TextBox();
			this.btn_StopScroll = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btn_SendCmd
			// 
			this.btn_SendCmd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btn_SendCmd.Location = new System.Drawing.Point(110, 13);
			this.btn_SendCmd.Name = "btn_SendCmd";
			this.btn_SendCmd.Size = new System.Drawing.Size(113, 22);
			this.btn_SendCmd.TabIndex = 23;
			this.btn_SendCmd.Text = "发送1";
			this.btn_SendCmd.UseVisualStyleBackColor = true;
			this.btn_SendCmd.Click += new System.EventHandler(this.Btn_SendCmd_Click);
			// 
			// tb_cmd1
			// 
			this.tb_cmd1.Location = new System.Drawing.Point(4, 14);
			this.tb_cmd1.Name = "tb_cmd1";
			this.tb_cmd1.Size = new System.Drawing.Size(100, 21);
			this.tb_cmd1.TabIndex = 19;
			this.tb_cmd1.TextChanged += new System.EventHandler(this.Tb_cmd1_TextChanged);
			// 
			// btn_Clear
			// 
			this.btn_Clear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Clear.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btn_Clear.Location = new System.Drawing.Point(693, 15);
			this.btn_Clear.Name = "btn_Clear";
			this.btn_Clear.Size = new System.Drawing.Size(165, 24);
			this.btn_Clear.TabIndex = 18;
			this.btn_Clear.Text = "清除";
			this.btn_Clear.UseVisualStyleBackColor = true;
			this.btn_Clear.Click += new System.EventHandler(this.Btn_Clear_Click);
			// 
			// lb_DaliStatus
			// 
			this.lb_DaliStatus.FormattingEnabled = true;
			this.lb_DaliStatus.ItemHeight = 12;
			this.lb_DaliStatus.Location = new System.Drawing.Point(265, 220);
			this.lb_DaliStatus.Name = "lb_DaliStatus";
			this.lb_DaliStatus.Size = new System.Drawing.Size(329, 76);
			this.lb_DaliStatus.TabIndex = 17;
			this.lb_DaliStatus.SelectedIndexChanged += new System.EventHandler(this.Lb_DaliStatus_SelectedIndexChanged);
			// 
			// lv_DebugOut
			// 
			this.lv_DebugOut.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lv_DebugOut.Location = new System.Drawing.Point(0, 75);
			this.lv_DebugOut.Name = "lv_DebugOut";
			this.lv_DebugOut.Size = new System.Drawing.Size(862, 360);
			this.lv_DebugOut.SmallImageList = this.iml_Height;
			this.lv_DebugOut.TabIndex = 28;
			this.lv_DebugOut.UseCompatibleStateImageBehavior = false;
			this.lv_DebugOut.View = System.Windows.Forms.View.Details;
			this.lv_DebugOut.SelectedIndexChanged += new System.EventHandler(this.Lv_DebugOut_SelectedIndexChanged);
			// 
			// iml_Height
			// 
			this.iml_Height.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.iml_Height.ImageSize = new System.Drawing.Size(22, 22);
			this.iml_Height.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cb_RemoveAddr);
			this.groupBox1.Controls.Add(this.btn_delDevAddr);
			this.groupBox1.Controls.Add(this.btn_SendCmd3);
			this.groupBox1.Controls.Add(this.tb_cmd3);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.btn_SendCmd2);
			this.groupBox1.Controls.Add(this.tb_cmd2);
			this.groupBox1.Controls.Add(this.btn_StopScroll);
			this.groupBox1.Controls.Add(this.btn_SendCmd);
			this.groupBox1.Controls.Add(this.tb_cmd1);
			this.groupBox1.Controls.Add(this.btn_Clear);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(862, 75);
			this.groupBox1.TabIndex = 29;
			this.groupBox1.TabStop = false;
			this.groupBox1.Enter += new System.EventHandler(this.GroupBox1_Enter);
			// 
			// cb_RemoveAddr
			// 
			this.cb_RemoveAddr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_RemoveAddr.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cb_RemoveAddr.FormattingEnabled = true;
			this.cb_RemoveAddr.Location = new System.Drawing.Point(229, 42);
			this.cb_RemoveAddr.Name = "cb_RemoveAddr";
			this.cb_RemoveAddr.Size = new System.Drawing.Size(65, 20);
			this.cb_RemoveAddr.TabIndex = 32;
			// 
			// btn_delDevAddr
			// 
			this.btn_delDevAddr.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btn_delDevAddr.Location = new System.Drawing.Point(300, 41);
			this.btn_delDevAddr.Name = "btn_delDevAddr";
			this.btn_delDevAddr.Size = new System.Drawing.Size(144, 24);
			this.btn_delDevAddr.TabIndex = 31;
			this.btn_delDevAddr.Text = "删除设备地址";
			this.btn_delDevAddr.UseVisualStyleBackColor = true;
			this.btn_delDevAddr.Click += new System.EventHandler(this.Btn_delDevAddr_Click);
			// 
			// btn_SendCmd3
			// 
			this.btn_SendCmd3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btn_SendCmd3.Location = new System.Drawing.Point(110, 41);
			this.btn_SendCmd3.Name = "btn_SendCmd3";
			this.btn_SendCmd3.Size = new System.Drawing.Size(113, 22);
			this.btn_SendCmd3.TabIndex = 29;
			this.btn_SendCmd3.Text = "发送3";
			this.btn_SendCmd3.UseVisualStyleBackColor = true;
			this.btn_SendCmd3.Click += new System.EventHandler(this.Btn_SendCmd3_Click);
			// 
			// tb_cmd3
			// 
			this.tb_cmd3.Location = new System.Drawing.Point(4, 41);
			this.tb_cmd3.Name = "tb_cmd3";
			this.tb_cmd3.Size = new System.Drawing.Size(100, 21);
			this.tb_cmd3.TabIndex = 28;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(446, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(167, 12);
			this.label1.TabIndex = 27;
			this.label1.Text = "高位 低位 需要应答 重发次数";
			// 
			// btn_SendCmd2
			// 
			this.btn_SendCmd2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btn_SendCmd2.Location = new System.Drawing.Point(331, 12);
			this.btn_SendCmd2.Name = "btn_SendCmd2";
			this.btn_SendCmd2.Size = new System.Drawing.Size(113, 22);
			this.btn_SendCmd2.TabIndex = 26;
			this.btn_SendCmd2.Text = "发送2";
			this.btn_SendCmd2.UseVisualStyleBackColor = true;
			this.btn_SendCmd2.Click += new System.EventHandler(this.Btn_SendCmd2_Click);
			// 
			// tb_cmd2
			// 
			this.tb_cmd2.Location = new System.Drawing.Point(229, 12);
			this.tb_cmd2.Name = "tb_cmd2";
			this.tb_cmd2.Size = new System.Drawing.Size(100, 21);
			this.tb_cmd2.TabIndex = 25;
			// 
			// btn_StopScroll
			// 
			this.btn_StopScroll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_StopScroll.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btn_StopScroll.Location = new System.Drawing.Point(693, 45);
			this.btn_StopScroll.Name = "btn_StopScroll";
			this.btn_StopScroll.Size = new System.Drawing.Size(165, 24);
			this.btn_StopScroll.TabIndex = 24;
			this.btn_StopScroll.Text = "停止滚动";
			this.btn_StopScroll.UseVisualStyleBackColor = true;
			this.btn_StopScroll.Click += new System.EventHandler(this.Btn_StopScroll_Click);
			// 
			// dev_monitor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(862, 435);
			this.Controls.Add(this.lv_DebugOut);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lb_DaliStatus);
			this.Name = "dev_monitor";
			this.Text = "Monitor";
			this.Load += new System.EventHandler(this.Monitor_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
