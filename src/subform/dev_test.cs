/*
 * Lists the lights the gateway reports for the current channel, one row per DALI address, keyed by
 * the address text. update_light adds, refreshes or removes a row. update_form_language retitles
 * the columns from devlang after the language changes.
 */
using System.Windows.Forms;

namespace FalconDemo.subform
{
    /// <summary>
    /// 测试窗口：当前通道网关报告的灯具，及其组和状态
    /// </summary>
    public class dev_test : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView lv_Light;
        private System.Windows.Forms.ColumnHeader ch_Addr;
        private System.Windows.Forms.ColumnHeader ch_Group;
        private System.Windows.Forms.ColumnHeader ch_Status;
        ViewModel.MainForm nMainForm;

        public dev_test(ViewModel.MainForm pForm)
        {
            InitializeComponent();
            nMainForm = pForm;
        }

        public void form_init()
        {
            lv_Light.Items.Clear();
        }

        /// <summary>
        /// 更新灯具；状态大于240为网关未发现，移除
        /// </summary>
        public void update_light(byte pAddr, byte pStatus, int pGroup)
        {
            string nKey = pAddr.ToString();
            // Looks the row up by its Name, which is set to the address text. The result is null
            // when the address has no row yet.
            ListViewItem nItem = lv_Light.Items[nKey];
            // For example, status 241 removes address 5's row if present, while status 240 keeps
            // the row or adds it.
            if (pStatus > 240)
            {
                if (nItem != null)
                {
                    lv_Light.Items.Remove(nItem);
                }
                return;
            }
            if (nItem == null)
            {
                nItem = new ListViewItem(new string[3] { nKey, "", "" });
                nItem.Name = nKey;
                lv_Light.Items.Add(nItem);
            }
            // Groups above 15 show as "-", so group 16 gives "-" and group 3 gives "3". The status
            // is shown as two hex digits; for example, 200 appears as "C8".
            nItem.SubItems[1].Text = pGroup > 15 ? "-" : pGroup.ToString();
            nItem.SubItems[2].Text = pStatus.ToString("X2");
        }

        public void update_form_language()
        {
            ch_Addr.Text = devRes.devlang.GetLangDesc("caddr");
            ch_Group.Text = devRes.devlang.GetLangDesc("cgroup");
            ch_Status.Text = devRes.devlang.GetLangDesc("cstatus");
        }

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
            this.lv_Light = new System.Windows.Forms.ListView();
            this.ch_Addr = new System.Windows.Forms.ColumnHeader();
            this.ch_Group = new System.Windows.Forms.ColumnHeader();
            this.ch_Status = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lv_Light
            // 
            this.lv_Light.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ch_Addr,
            this.ch_Group,
            this.ch_Status});
            this.lv_Light.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lv_Light.FullRowSelect = true;
            this.lv_Light.GridLines = true;
            this.lv_Light.Name = "lv_Light";
            this.lv_Light.TabIndex = 0;
            this.lv_Light.View = System.Windows.Forms.View.Details;
            // 
            // ch_Addr
            // 
            this.ch_Addr.Text = "地址";
            this.ch_Addr.Width = 80;
            // 
            // ch_Group
            // 
            this.ch_Group.Text = "组";
            this.ch_Group.Width = 80;
            // 
            // ch_Status
            // 
            this.ch_Status.Text = "状态";
            this.ch_Status.Width = 80;
            // 
            // dev_test
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(862, 435);
            this.Controls.Add(this.lv_Light);
            this.Name = "dev_test";
            this.Text = "Test";
            this.ResumeLayout(false);
        }
    }
}
