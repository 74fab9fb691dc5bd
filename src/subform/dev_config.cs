/*
 * Edits a cached lighting configuration for up to 64 bus devices (addresses 0 to 63) and 17 group
 * entries (groups 0 to 15 plus a multicast entry at index 16), and turns it into requests through
 * devRes.dalireq. Selecting a tree node sets mParaTypeId (0–63 for a device, 100–116 for a group
 * entry, -1 for none), rebuilds the grid in the device or group row layout and copies the cached
 * values into it. Edits in the value column are written straight back into devRes.dalidev on each
 * selection change or keystroke. The store, read and command buttons then build bus requests from
 * that cache. update_device_config places each device either under the device root or under its
 * own group, in ascending address order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace FalconDemo.subform
{
    public partial class dev_config : System.Windows.Forms.Form
    {
        public dev_config()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Records which row layout the grid currently holds, so dgv_device_Init and dgv_group_Init
        /// can skip a rebuild when the requested layout is already present.
        /// </summary>
        private bool mIsGroupConfigMode = false;  //true=组设备配置模式，false=非组设备配置模式
        /// <summary>
        /// Encodes the selected target: 0–63 is a device address, 100–116 is a group entry whose
        /// index is mParaTypeId − 100 (116 is the multicast entry 16), and -1 means nothing is
        /// selected. Nearly every handler branches on these ranges.
        /// </summary>
        private int mParaTypeId = -1;  //当前设备配置临时参数
        /// <summary>
        /// Last combo-box editing control handed out by the grid, kept so its handler can be
        /// detached before it is attached again.
        /// </summary>
        private ComboBox mGridCBox;
        /// <summary>
        /// Last text-box editing control handed out by the grid, kept for the same
        /// detach-then-attach step in Dgv_paraList_EditingControlShowing.
        /// </summary>
        private TextBox mGridTBox;

        /// <summary>
        /// Builds the fixed tree roots and the group children before the grid events are wired. The
        /// grid stays empty and mParaTypeId stays -1 until a tree node is selected.
        /// </summary>
        private void Dev_config_Load(object sender, EventArgs e)
        {
            TreeView_Init();
            dgv_paraList.CellClick += new DataGridViewCellEventHandler(this.Dgv_paraList_CellClick);
            dgv_paraList.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(Dgv_paraList_EditingControlShowing);
            dgv_paraList.DataError += Dgv_paraList_DataError;
        }

        /// <summary>
        /// Handling DataError, even with an empty body, keeps the grid from raising its default
        /// error dialog. That dialog would otherwise appear, for example, when a combo cell holds a
        /// value that is not in its item list.
        /// </summary>
        private void Dgv_paraList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            
        }

        //update language
        public void update_form_language()
        {
            // Re-reads captions through devRes.devlang.GetLangDesc for the menu, grid headers,
            // tree roots and buttons, then the parameter names of whichever row layout is loaded.
            tsm_realign.Text = devRes.devlang.GetLangDesc("crealign");

            // Headers are set by column position 0–3, which follows the designer's column order:
            // number, parameter, value, command.
            dgv_paraList.Columns[0].HeaderText = devRes.devlang.GetLangDesc("cid");
            dgv_paraList.Columns[1].HeaderText = devRes.devlang.GetLangDesc("cparameter");
            dgv_paraList.Columns[2].HeaderText = devRes.devlang.GetLangDesc("cconfigvalue");
            dgv_paraList.Columns[3].HeaderText = devRes.devlang.GetLangDesc("ccommand");

            //update tree language
            if(this.tv_ConfigList.Nodes.Count == 3)
            {
                // Tree roots are relabelled only when exactly the three roots from TreeView_Init
                // exist. The multicast root keeps the description of group entry 16 after the
                // translated prefix.
                tv_ConfigList.Nodes[0].Text = devRes.devlang.GetLangDesc("cmulti") + " " + devRes.dalidev.mDaliGroupConfig[16].nDesc;
                tv_ConfigList.Nodes[1].Text = devRes.devlang.GetLangDesc("cdevice");
                tv_ConfigList.Nodes[2].Text = devRes.devlang.GetLangDesc("cgroup");
            }

            //update button language
            btn_StoreDevice.Text = devRes.devlang.GetLangDesc("cstoredevice");
            btn_ReadFromDevice.Text = devRes.devlang.GetLangDesc("creaddevice");
            btn_FromSpecDevice.Text = devRes.devlang.GetLangDesc("creadspec");

            // Captions are rewritten in place by row position, so this depends on the grid holding
            // the device layout. That holds whenever mParaTypeId is 0–63, because
            // GetSelectTreeIndex builds that layout before setting such an id.
            if (mParaTypeId >= 0 && mParaTypeId <= 63)  //设备配置
            {
                dgv_paraList.Rows[DeviceRowsIndex.Addr].Cells[1].Value = devRes.devlang.GetLangDesc("caddr");
                dgv_paraList.Rows[DeviceRowsIndex.Desc].Cells[1].Value = devRes.devlang.GetLangDesc("cdesc");
                dgv_paraList.Rows[DeviceRowsIndex.DevType].Cells[1].Value = devRes.devlang.GetLangDesc("cdevicetype");
                dgv_paraList.Rows[DeviceRowsIndex.Group].Cells[1].Value = devRes.devlang.GetLangDesc("cgroup");
                dgv_paraList.Rows[DeviceRowsIndex.FadeTime].Cells[1].Value = devRes.devlang.GetLangDesc("cfadetime");
                dgv_paraList.Rows[DeviceRowsIndex.FadeRate].Cells[1].Value = devRes.devlang.GetLangDesc("cfaderate");
                dgv_paraList.Rows[DeviceRowsIndex.MaxLevel].Cells[1].Value = devRes.devlang.GetLangDesc("cmaxlevel");
                dgv_paraList.Rows[DeviceRowsIndex.MinLevel].Cells[1].Value = devRes.devlang.GetLangDesc("cminlevel");
                dgv_paraList.Rows[DeviceRowsIndex.PowerOnLevel].Cells[1].Value = devRes.devlang.GetLangDesc("cpoweronlevel");
                dgv_paraList.Rows[DeviceRowsIndex.FailureLevel].Cells[1].Value = devRes.devlang.GetLangDesc("csystemfailurelevel");
                dgv_paraList.Rows[DeviceRowsIndex.PhysMinLevel].Cells[1].Value = devRes.devlang.GetLangDesc("cphysminlevel");
                for (int i = 0; i < 16; i++)
                {
                    // Scene rows are consecutive from DeviceRowsIndex.SceneLevel; for example, row
                    // SceneLevel + 3 gets the scene caption followed by 3.
                    dgv_paraList.Rows[DeviceRowsIndex.SceneLevel + i].Cells[1].Value = devRes.devlang.GetLangDesc("cscene") + i.ToString();
                }
                dgv_paraList.Rows[DeviceRowsIndex.TestLevel].Cells[1].Value = devRes.devlang.GetLangDesc("ctestlevel");
                dgv_paraList.Rows[DeviceRowsIndex.GoToScene].Cells[1].Value = devRes.devlang.GetLangDesc("crecallscene");
                dgv_paraList.Rows[DeviceRowsIndex.TestTC].Cells[1].Value = devRes.devlang.GetLangDesc("ctesttemp");
                //update command
                dgv_paraList.Rows[DeviceRowsIndex.TestLevel].Cells[3].Value = devRes.devlang.GetLangDesc("csend");
                // The command-column text is also what Dgv_paraList_CellClick tests: it acts only
                // on a non-empty value in column 3, so these captions must stay non-empty.
                dgv_paraList.Rows[DeviceRowsIndex.GoToScene].Cells[3].Value = devRes.devlang.GetLangDesc("cgoto");
                dgv_paraList.Rows[DeviceRowsIndex.TestTC].Cells[3].Value = devRes.devlang.GetLangDesc("csend");
            }
            else if (mParaTypeId >= 100 && mParaTypeId <= 116)  //组配置
            {
                // The group layout has no device type, group membership, physical minimum or scene
                // rows, so only its eleven rows are relabelled, through GroupRowsIndex.
                dgv_paraList.Rows[GroupRowsIndex.Addr].Cells[1].Value = devRes.devlang.GetLangDesc("cgroup");
                dgv_paraList.Rows[GroupRowsIndex.Desc].Cells[1].Value = devRes.devlang.GetLangDesc("cdesc");
                dgv_paraList.Rows[GroupRowsIndex.FadeTime].Cells[1].Value = devRes.devlang.GetLangDesc("cfadetime");
                dgv_paraList.Rows[GroupRowsIndex.FadeRate].Cells[1].Value = devRes.devlang.GetLangDesc("cfaderate");
                dgv_paraList.Rows[GroupRowsIndex.MaxLevel].Cells[1].Value = devRes.devlang.GetLangDesc("cmaxlevel");
                dgv_paraList.Rows[GroupRowsIndex.MinLevel].Cells[1].Value = devRes.devlang.GetLangDesc("cminlevel");
                dgv_paraList.Rows[GroupRowsIndex.PowerOnLevel].Cells[1].Value = devRes.devlang.GetLangDesc("cpoweronlevel");
                dgv_paraList.Rows[GroupRowsIndex.FailureLevel].Cells[1].Value = devRes.devlang.GetLangDesc("csystemfailurelevel");
                dgv_paraList.Rows[GroupRowsIndex.TestLevel].Cells[1].Value = devRes.devlang.GetLangDesc("ctestlevel");
                dgv_paraList.Rows[GroupRowsIndex.GoToScene].Cells[1].Value = devRes.devlang.GetLangDesc("crecallscene");
                dgv_paraList.Rows[GroupRowsIndex.TestTC].Cells[1].Value = devRes.devlang.GetLangDesc("ctesttemp");

                //update command
                dgv_paraList.Rows[GroupRowsIndex.TestLevel].Cells[3].Value = devRes.devlang.GetLangDesc("csend");
                dgv_paraList.Rows[GroupRowsIndex.GoToScene].Cells[3].Value = devRes.devlang.GetLangDesc("cgoto");
                dgv_paraList.Rows[GroupRowsIndex.TestTC].Cells[3].Value = devRes.devlang.GetLangDesc("csend");
            }
        }

        /// <summary>
        /// Attaches live-update handlers to the editing control the grid shows for the value column
        /// (index 2); edits in other columns get no handler.
        /// </summary>
        private void Dgv_paraList_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (this.dgv_paraList.CurrentCell.ColumnIndex != 2) return;

            // The cell type decides which handler applies: combo cells report a selected index,
            // and text cells report raw text.
            if(this.dgv_paraList.CurrentCell.GetType() == typeof(DataGridViewComboBoxCell))
            {
                this.mGridCBox = e.Control as ComboBox;
                // The grid reuses its editing controls from cell to cell. Removing the handler
                // before adding it keeps exactly one subscription; without this, each new edit
                // would add another and write the value several times.
                this.mGridCBox.SelectedIndexChanged -= mGridCBox_Action;
                this.mGridCBox.SelectedIndexChanged += mGridCBox_Action;
            }
            else if(this.dgv_paraList.CurrentCell.GetType() == typeof(DataGridViewTextBoxCell))
            {
                this.mGridTBox = e.Control as TextBox;
                this.mGridTBox.TextChanged -= mGridTBox_Action;
                this.mGridTBox.TextChanged += mGridTBox_Action;
            }
        }

        /// <summary>
        /// Writes the new selection into the cache as soon as it changes. dgv_insert adds combo
        /// items in key order 0, 1, 2 …, so SelectedIndex equals the dictionary key, and that key
        /// is what gets stored; picking the fourth fade-time item stores nFadeTime = 3.
        /// </summary>
        private void mGridCBox_Action(object sender, EventArgs e)
        {
            ComboBox gridCBox = (ComboBox)sender;
            // The current row index identifies the parameter, so it must match the DeviceRowsIndex
            // or GroupRowsIndex positions of the loaded layout.
            int iRows = this.dgv_paraList.CurrentRow.Index;

            if (mParaTypeId >= 0 && mParaTypeId <= 63)  //设备配置
            {
                update_device_config_from_dgv(mParaTypeId, iRows, gridCBox.SelectedIndex, null);
            }
            else if (mParaTypeId >= 100 && mParaTypeId <= 116)  //组配置
            {
                // Group entries are addressed by index 0–16, so 100 is subtracted; mParaTypeId 116
                // becomes entry 16.
                update_group_config_from_dgv((mParaTypeId - 100), iRows, gridCBox.SelectedIndex, null);
            }
        }

        /// <summary>
        /// Fires on every keystroke, so the cached description and test temperature follow the text
        /// box while typing. The numeric argument is 0 because the update methods read pText for
        /// these writable text rows.
        /// </summary>
        private void mGridTBox_Action(object sender,EventArgs e)
        {
            TextBox gridTBox = (TextBox)sender;
            int iRows = this.dgv_paraList.CurrentRow.Index;

            if (mParaTypeId >= 0 && mParaTypeId <= 63)  //设备配置
            {
                update_device_config_from_dgv(mParaTypeId, iRows, 0, gridTBox.Text);
            }
            else if (mParaTypeId >= 100 && mParaTypeId <= 116)  //组配置
            {
                update_group_config_from_dgv((mParaTypeId-100),iRows,0,gridTBox.Text);
            }
        }

        /// <summary>
        /// Runs the action of a command button in column 3. Clicks in other columns, or on a cell
        /// whose value is null or empty, do nothing.
        /// </summary>
        private void Dgv_paraList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int iRow = dgv_paraList.CurrentCell.RowIndex;

            // Guards the ToString call below against cells that were never given a value, such as
            // command cells of rows without a command.
            if (dgv_paraList.CurrentCell.Value == null) return;
            //target column
            if (dgv_paraList.CurrentCell.ColumnIndex == 3 && dgv_paraList.CurrentCell.Value.ToString() != "")
            {
                if(mParaTypeId >= 0 && mParaTypeId <=63)  //设备配置
                {
                    Btn_Event_Device(mParaTypeId, iRow);
                }
                else if(mParaTypeId >= 100 & mParaTypeId <= 116)
                {
                    // Group commands take the entry index 0–16, so mParaTypeId 100 maps to group
                    // 0.
                    Btn_Event_Group((mParaTypeId-100), iRow);
                }
            }
        }

        //group command event handler
        private void Btn_Event_Group(int pAddr,int pEventRow)
        {
            // The first byte passed to the bus calls selects the addressing form: 1 for groups
            // 0–15 and 2 for entry 16. Btn_Event_Device passes 0 for single devices.
            int iAddr = 1; //组播
            if(pAddr == 16)
            {
                iAddr = 2;
            }

            switch(pEventRow)
            {
                // Levels above 254 are not sent, so choosing an item with index 255 or more in the
                // test-level combo produces no bus request.
                case GroupRowsIndex.TestLevel: //test level
                    if(devRes.dalidev.mDaliGroupConfig[pAddr].nTestLevel > 254)
                    {
                        return;
                    }
                    devRes.dalireq.bus_arc_control((byte)iAddr,(byte)pAddr,(byte)(devRes.dalidev.mDaliGroupConfig[pAddr].nTestLevel));
                    break;
                case GroupRowsIndex.GoToScene: //场景
                    // The cached scene number is sent as a single byte without conversion.
                    devRes.dalireq.bus_recall_scene((byte)iAddr,(byte)pAddr,(byte)(devRes.dalidev.mDaliGroupConfig[pAddr].nGotoScene));
                    break;
                case GroupRowsIndex.TestTC: //温度控制
                    // A value below 1 returns early, which also keeps the division below from
                    // dividing by zero.
                    if (devRes.dalidev.mDaliGroupConfig[pAddr].nTC < 1)
                    {
                        return;
                    }
                    // Converts the cached value to 1,000,000 / nTC and splits the result into high
                    // and low bytes. With the default 3000 this gives 333, which is sent as 1 and
                    // 77.
                    int iT = 1000000 / devRes.dalidev.mDaliGroupConfig[pAddr].nTC;
                    devRes.dalireq.bus_temperature_control((byte)iAddr,(byte)pAddr,(byte)(iT/256),(byte)(iT%256));
                    break;
            }
        }

        //device command event handler
        private void Btn_Event_Device(int pAddr, int pEventRow)
        {
            // Offers the same three commands as Btn_Event_Group, but with 0 as the addressing byte
            // and the device address 0–63 as the target.
            switch(pEventRow)
            {
                case DeviceRowsIndex.TestLevel:  //测试值
                    if(devRes.dalidev.mDaliDevConfig[pAddr].nTestLevel > 254)
                    {
                        return;
                    }
                    devRes.dalireq.bus_arc_control(0, (byte)pAddr, (byte)(devRes.dalidev.mDaliDevConfig[pAddr].nTestLevel));
                    break;
                case DeviceRowsIndex.GoToScene:  //场景
                    devRes.dalireq.bus_recall_scene(0, (byte)pAddr, (byte)(devRes.dalidev.mDaliDevConfig[pAddr].nGotoScene));
                    break;
                case DeviceRowsIndex.TestTC:  //温度控制
                    if (devRes.dalidev.mDaliDevConfig[pAddr].nTC < 1)
                    {
                        return;
                    }
                    // Example: nTC = 4000 gives 250, which is sent as high byte 0 and low byte
                    // 250.
                    int iT = 1000000 / devRes.dalidev.mDaliDevConfig[pAddr].nTC;
                    devRes.dalireq.bus_temperature_control(0, (byte)pAddr, (byte)(iT / 256), (byte)(iT % 256));
                    break;
            }
        }
      
        //Tree初始化
        private void TreeView_Init()
        {
            // Clearing all nodes also drops every device node, which is what lets RefreshAllDevice
            // reinsert all devices in order afterwards.
            this.tv_ConfigList.Nodes.Clear();

            //组播
            this.tv_ConfigList.Nodes.Add(devRes.devlang.GetLangDesc("cmulti") + " " + devRes.dalidev.mDaliGroupConfig[16].nDesc);
            // Node names carry the numeric codes parsed by GetSelectTreeIndex: "0" is the
            // multicast root, "1" the device root and "2" the group root.
            this.tv_ConfigList.Nodes[0].ImageIndex = IconIdx.Multicast;
            this.tv_ConfigList.Nodes[0].SelectedImageIndex = IconIdx.Multicast;
            this.tv_ConfigList.Nodes[0].Name = "0";

            //设备
            this.tv_ConfigList.Nodes.Add(devRes.devlang.GetLangDesc("cdevice"));
            this.tv_ConfigList.Nodes[1].ImageIndex = IconIdx.Light;
            this.tv_ConfigList.Nodes[1].SelectedImageIndex = IconIdx.Light;
            this.tv_ConfigList.Nodes[1].Name = "1";

            //组配置
            this.tv_ConfigList.Nodes.Add(devRes.devlang.GetLangDesc("cgroup")); 
            this.tv_ConfigList.Nodes[2].ImageIndex = IconIdx.Member;
            this.tv_ConfigList.Nodes[2].SelectedImageIndex = IconIdx.Member;
            this.tv_ConfigList.Nodes[2].Name = "2";
            for(int i = 0; i < 16; i++)
            {
                // Group children are named 200–215, so GetSelectTreeIndex recovers the group as
                // name − 200. Child i must stay at position i, because other methods index
                // Nodes[2].Nodes directly by group number.
                this.tv_ConfigList.Nodes[2].Nodes.Add("[G"+i.ToString() + "] " + devRes.dalidev.mDaliGroupConfig[i].nDesc);
                this.tv_ConfigList.Nodes[2].Nodes[i].Name = (i + 200).ToString();
                this.tv_ConfigList.Nodes[2].Nodes[i].ImageIndex = IconIdx.Group;
                this.tv_ConfigList.Nodes[2].Nodes[i].SelectedImageIndex = IconIdx.Group;
            }
        }

        //dgv 初始化, device
        private void dgv_device_Init()
        {
            // The rebuild is skipped only when the grid already holds the device layout. Coming
            // from the group layout, or finding the grid empty, forces a full rebuild.
            if (mIsGroupConfigMode == false)
            {
                if (dgv_paraList.Rows.Count > 0)
                {
                    return;  //已经初始化，直接返回
                }
            }

            // The mode flag is set before rows are added, so the next call can detect which layout
            // is present.
            mIsGroupConfigMode = false;
            //device 支持读取
            btn_ReadFromDevice.Show();

            // Rows are then added in the positions the DeviceRowsIndex constants address: address,
            // description, type, group, fade time, fade rate, max, min, power-on, failure,
            // physical minimum, 16 scenes, then test level, recall scene and test temperature — 30
            // rows in all.
            dgv_paraList.Rows.Clear();

            //添加内容
            dgv_insert(devRes.devlang.GetLangDesc("caddr"), "", false,"");
            // Among the first rows only the description is writable; address, type, group and
            // physical minimum are display-only.
            dgv_insert(devRes.devlang.GetLangDesc("cdesc"), "", true,"");
            dgv_insert(devRes.devlang.GetLangDesc("cdevicetype"), "", false,"");
            dgv_insert(devRes.devlang.GetLangDesc("cgroup"), "", false,"");
            // Combo rows start on key 0 of the fade tables and key 254 or 255 of the level table.
            // set_device_config_to_dgv replaces these with cached values once a device is
            // selected.
            dgv_insert(devRes.devlang.GetLangDesc("cfadetime"), devRes.dalicomm.dicFadeTime, devRes.dalicomm.dicFadeTime[0], true,"");
            dgv_insert(devRes.devlang.GetLangDesc("cfaderate"), devRes.dalicomm.dicFadeRate, devRes.dalicomm.dicFadeRate[0], true,"");
            dgv_insert(devRes.devlang.GetLangDesc("cmaxlevel"), devRes.dalicomm.dicDT6CurveM, devRes.dalicomm.dicDT6CurveM[254], true,"");
            dgv_insert(devRes.devlang.GetLangDesc("cminlevel"), devRes.dalicomm.dicDT6CurveM, devRes.dalicomm.dicDT6CurveM[255], true,"");
            dgv_insert(devRes.devlang.GetLangDesc("cpoweronlevel"), devRes.dalicomm.dicDT6CurveM, devRes.dalicomm.dicDT6CurveM[254], true,"");
            dgv_insert(devRes.devlang.GetLangDesc("csystemfailurelevel"), devRes.dalicomm.dicDT6CurveM, devRes.dalicomm.dicDT6CurveM[254], true,"");
            dgv_insert(devRes.devlang.GetLangDesc("cphysminlevel"), "", false,"");
            for (int i = 0; i < 16; i++)
            {
                // Each of the 16 scene rows starts on key 255 of the level table.
                dgv_insert(devRes.devlang.GetLangDesc("cscene") + i.ToString(), devRes.dalicomm.dicDT6CurveM, devRes.dalicomm.dicDT6CurveM[255], true,"");
            }
            //添加几个操作按钮
            dgv_insert(devRes.devlang.GetLangDesc("ctestlevel"), devRes.dalicomm.dicDT6CurveM, devRes.dalicomm.dicDT6CurveM[254], true, devRes.devlang.GetLangDesc("csend"));
            dgv_insert(devRes.devlang.GetLangDesc("crecallscene"), devRes.dalicomm.dicScene, devRes.dalicomm.dicScene[0], true, devRes.devlang.GetLangDesc("cgoto"));
            // Test temperature is a free-text row defaulting to "3000".
            // update_device_config_from_dgv falls back to 3000 when the text does not parse.
            dgv_insert(devRes.devlang.GetLangDesc("ctesttemp"), "3000", true, devRes.devlang.GetLangDesc("csend"));
        }

        //dgv 初始化, group
        private void dgv_group_Init()
        {
            // Mirrors dgv_device_Init: the group layout is kept only if it is already loaded and
            // non-empty.
            if (mIsGroupConfigMode == true)
            {
                if (dgv_paraList.Rows.Count > 0)
                {
                    return; //已经初始化，直接返回
                }
            }

            mIsGroupConfigMode = true;
            // Reading back is only offered for single devices, so the read button is hidden in
            // group mode and shown again by dgv_device_Init.
            btn_ReadFromDevice.Hide();

            dgv_paraList.Rows.Clear();
            // Group layout, in the positions GroupRowsIndex addresses: group number, description,
            // fade time, fade rate, max, min, power-on, failure, then test level, recall scene and
            // test temperature — eleven rows.
            dgv_insert(devRes.devlang.GetLangDesc("cgroup"), "", false,"");
            dgv_insert(devRes.devlang.GetLangDesc("cdesc"), "", true,"");
            dgv_insert(devRes.devlang.GetLangDesc("cfadetime"), devRes.dalicomm.dicFadeTime, devRes.dalicomm.dicFadeTime[0], true,"");
            dgv_insert(devRes.devlang.GetLangDesc("cfaderate"), devRes.dalicomm.dicFadeRate, devRes.dalicomm.dicFadeRate[0], true,"");
            dgv_insert(devRes.devlang.GetLangDesc("cmaxlevel"), devRes.dalicomm.dicDT6CurveM, devRes.dalicomm.dicDT6CurveM[254], true,"");
            dgv_insert(devRes.devlang.GetLangDesc("cminlevel"), devRes.dalicomm.dicDT6CurveM, devRes.dalicomm.dicDT6CurveM[255], true,"");
            dgv_insert(devRes.devlang.GetLangDesc("cpoweronlevel"), devRes.dalicomm.dicDT6CurveM, devRes.dalicomm.dicDT6CurveM[254], true,"");
            dgv_insert(devRes.devlang.GetLangDesc("csystemfailurelevel"), devRes.dalicomm.dicDT6CurveM, devRes.dalicomm.dicDT6CurveM[254], true,"");

            //添加几个操作按钮
            dgv_insert(devRes.devlang.GetLangDesc("ctestlevel"), devRes.dalicomm.dicDT6CurveM, devRes.dalicomm.dicDT6CurveM[254], true, devRes.devlang.GetLangDesc("csend"));
            dgv_insert(devRes.devlang.GetLangDesc("crecallscene"), devRes.dalicomm.dicScene, devRes.dalicomm.dicScene[0], true, devRes.devlang.GetLangDesc("cgoto"));
            dgv_insert(devRes.devlang.GetLangDesc("ctesttemp"), "3000", true, devRes.devlang.GetLangDesc("csend"));
        }

        //dgv内容插入TextBoxCell
        private void dgv_insert(string pTitle, string pDefault, bool pIsWrite,string pCommand)
        {
            // Builds one row with a text value: sequence number, read-only caption, a value cell
            // that is editable only when pIsWrite is true, and a button cell in the command column
            // when pCommand is non-empty.
            DataGridViewComboBoxCell tcc = new DataGridViewComboBoxCell();
            DataGridViewButtonCell bcc = new DataGridViewButtonCell();
            DataGridViewRow tr = new DataGridViewRow();

            // CreateCells gives the row one cell per grid column, using each column's cell type,
            // so cells 0–3 exist before they are set.
            tr.CreateCells(dgv_paraList);
            //序号
            tr.Cells[0].Value = dgv_paraList.Rows.Count + 1; 
            // The number set just above is the row count before this row is added, plus one, so
            // rows are numbered from 1.
            tr.Cells[0].ReadOnly = true;  //只读
            tr.Cells[0].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;  //居中显示
            //标题
            tr.Cells[1].Value = pTitle;  //参数名
            tr.Cells[1].ReadOnly = true;  //只读
            //默认值
            tr.Cells[2].Value = pDefault; //默认值
            if (!pIsWrite)
            {
                tr.Cells[2].ReadOnly = true; //只读
            }

            // A command swaps the column's text cell for a button cell. Its Value becomes the
            // button caption that Dgv_paraList_CellClick checks for being non-empty.
            if (pCommand != "")
            {
                //命令
                bcc.Value = pCommand;
                tr.Cells.RemoveAt(3);  //替换单元格(Mono的索引器为插入)
                tr.Cells.Insert(3, bcc);
                tr.Cells[3].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;  //居中显示
            }
            else
            {
                // Without a command, the column stays a read-only text cell with no value, so a
                // click on it stops at the null check in Dgv_paraList_CellClick.
                tr.Cells[3].ReadOnly = true;
            }
            //添加行
            dgv_paraList.Rows.Add(tr);

            //改变颜色
            if (dgv_paraList.Rows.Count % 2 == 0)
            {
                // Shades every second row: after the add, an even count means this row is the 2nd,
                // 4th, 6th and so on.
                this.dgv_paraList.Rows[dgv_paraList.Rows.Count - 1].DefaultCellStyle.BackColor = System.Drawing.Color.LightCyan;
            }
        }

        //dgv内容插入ComboBoxCell
        private void dgv_insert(string pTitle, Dictionary<int,string> pDic, string pDefault, bool pIsWrite, string pCommand)
        {
            // Builds the same row shape as the text overload, except that the value cell is
            // replaced with a combo cell filled from pDic.
            DataGridViewComboBoxCell tcc = new DataGridViewComboBoxCell();
            DataGridViewButtonCell bcc = new DataGridViewButtonCell();
            DataGridViewRow tr = new DataGridViewRow();

            tr.CreateCells(dgv_paraList);
            //序号
            tr.Cells[0].Value = dgv_paraList.Rows.Count + 1;
            tr.Cells[0].ReadOnly = true;  //只读
            tr.Cells[0].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;  //居中显示
            //标题
            tr.Cells[1].Value = pTitle;  //参数名
            tr.Cells[1].ReadOnly = true;  //只读

            //加载列表，转换存储
            for(int i = 0;i < pDic.Count; i++)
            {
                // Items are read by key 0 to pDic.Count − 1, so the dictionary must use
                // consecutive keys from 0 or the indexer throws KeyNotFoundException. In return,
                // an item's position equals its key, which mGridCBox_Action relies on.
                tcc.Items.Add(pDic[i]);
            }

            //默认值
            tcc.FlatStyle = FlatStyle.Popup;
            // pDefault must match one of the added strings for the cell to display it; otherwise
            // the grid raises DataError, which this form ignores.
            tcc.Value = pDefault; //默认值
            // With DisplayStyle Nothing, the drop-down button appears only while the cell is being
            // edited. Because the grid edits on enter, it appears as soon as the cell is selected.
            tcc.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            tr.Cells.RemoveAt(2);  //替换单元格(Mono的索引器为插入)
            tr.Cells.Insert(2, tcc);

            if (!pIsWrite)
            {
                // Read-only is set after the combo cell is inserted, so it applies to the new cell
                // rather than the discarded text cell.
                tr.Cells[2].ReadOnly = true; //只读
            }

            //命令
            if(pCommand != "")
            {
                // Same button-cell swap as in the text overload, done after the value cell so that
                // column 2 is already a combo.
                bcc.Value = pCommand;
                tr.Cells.RemoveAt(3);  //替换单元格(Mono的索引器为插入)
                tr.Cells.Insert(3, bcc);
                tr.Cells[3].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;  //居中显示
            }
            else
            {
                tr.Cells[3].ReadOnly = true;
            }

            //添加行
            dgv_paraList.Rows.Add(tr);

            //改变颜色
            if (dgv_paraList.Rows.Count % 2 == 0)
            {
                // Same alternate-row shading as the text overload, so both row kinds share one
                // colour sequence.
                this.dgv_paraList.Rows[dgv_paraList.Rows.Count - 1].DefaultCellStyle.BackColor = System.Drawing.Color.LightCyan;
            }
        }

        //点击树列表事件响应处理函数
        private void Tv_ConfigList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            GetSelectTreeIndex(e);
        }

        //树列表
        private void GetSelectTreeIndex(TreeViewEventArgs e)
        {
            // Node names are numeric codes, and int.Parse throws on any name that is not a number,
            // so every node added to the tree must carry one.
            int iRow = int.Parse(e.Node.Name);

            //控件未初始化
            if (iRow == 1 || iRow == 2)
            {
                // The device and group roots carry no parameters, so the grid is emptied and the
                // selection is reset.
                dgv_paraList.Rows.Clear();
                mParaTypeId = -1;
            }
            else if (iRow >= 200 && iRow <= 215)
            {
                //组
                dgv_group_Init();
                mParaTypeId = iRow - 200 + 100;  //组数据
                // Filling reads mParaTypeId, so it must come after the assignment above. Example:
                // child "207" gives 207 − 200 + 100 = 107, which is group entry 7.
                set_group_config_to_dgv();
            }
            else if (iRow >= 100 && iRow <= 163) //在线设备交互
            {
                dgv_paraList.Enabled = true;
                //device
                dgv_device_Init();
                // Device nodes are named address + 100, so node "142" selects device 42.
                mParaTypeId = iRow - 100;
                set_device_config_to_dgv();
            }
            else if(iRow==0)
            {
                dgv_paraList.Enabled = true;
                dgv_group_Init();
                // The multicast root maps to group entry 16, since 116 − 100 = 16.
                mParaTypeId = 116;  //组数据
                set_group_config_to_dgv();
            }
            else
            {
                // Any other code clears the grid and resets the selection.
                dgv_paraList.Rows.Clear();
                mParaTypeId = -1;
            }
        }

        //创建TreeNode(Device)
        //参数1:地址
        //参数2:设备数据
        public TreeNode create_treeNode_by_config(int pAddr, devRes.DEVICE_CONFIG pDevConfig)
        {
            // Builds a detached node for one device. update_device_config either copies its text
            // and icons onto an existing node or inserts it.
            TreeNode node = new TreeNode();
            // The +100 offset keeps device names clear of the root names 0–2 and the group names
            // 200–215.
            node.Name = (pAddr + 100).ToString();
            node.Text = "[A" + pAddr.ToString() + "] " + pDevConfig.nDevDesc;
            int imgId = 0;

            // The icon follows the device type: types 1–6 map to consecutive icons from
            // IconIdx.DT1 (type 3 gives DT1 + 2), types 8 and 0xFF use IconIdx.DT8, and any other
            // type uses DT1.
            if (pDevConfig.nDeviceTye >= 1 && pDevConfig.nDeviceTye <= 6)
            {
                imgId = pDevConfig.nDeviceTye - 1 + IconIdx.DT1;
            }
            else if(pDevConfig.nDeviceTye==8 || pDevConfig.nDeviceTye == 0xFF)
            {
                imgId = IconIdx.DT8;
            }
            else 
            {
                imgId = IconIdx.DT1;
            }

            node.ImageIndex = imgId;
            node.SelectedImageIndex = imgId;

            return node;
        }

        //对比返回数据
        public bool TreeNodeFindChild(TreeNode pTreeNode,int piName,ref int pPos)
        {
            // Scans the direct children of pTreeNode. On a match, pPos is the match's index and
            // the result is true. Otherwise pPos ends at the last child whose numeric name is
            // below piName, or -1 if there is none. With children 101, 105, 110 and piName 107, it
            // returns false with pPos 1, so inserting at pPos + 1 keeps ascending order.
            string strName = piName.ToString();
            pPos = -1;  //未找到且无更小的节点时为负

            for (int i = 0; i < pTreeNode.Nodes.Count; i++)
            {
                //输出索引号
                if (strName == pTreeNode.Nodes[i].Name)
                {
                    pPos = i;
                    return true;
                }
                else
                {
                    //获取名称比其小的最后位置
                    if (int.Parse(pTreeNode.Nodes[i].Name) < piName)
                    {
                        // The last smaller name serves as the insertion anchor only if the
                        // children are already sorted. Every child name is parsed as an integer
                        // here, so a non-numeric name throws.
                        pPos = i;
                    }
                }
            }

            return false;
        }

        //刷新Tree节点(设备)
        public void update_device_config(int pAddr, devRes.DEVICE_CONFIG pDevConfig)
        {
            //update dgv
            if(mParaTypeId == pAddr)
            {
                // Refreshes the grid first when this device is the one shown; for devices,
                // mParaTypeId equals the address.
                set_device_config_to_dgv();
            }
            //update device
            TreeNode mTreeNode = create_treeNode_by_config(pAddr, pDevConfig);
            
            // Uses the same name code as create_treeNode_by_config, and it locates the device in
            // every list.
            int iNameId = pAddr + 100;  //设备唯一ID
            int iPos = 0;   //用于插入的位置
            bool isFind = false; //发现标识

            // When the device is not found, the position from this search is reused for insertion
            // into the device list.
            isFind = TreeNodeFindChild(tv_ConfigList.Nodes[1], (iNameId), ref iPos); //设备
            if (isFind) //找到该节点
            {
                //在设备中修改或清除该节点
                if(pDevConfig.nDevStatus >= 0xF0)
                {
                    // A status of 0xF0 or above takes the device out of the device list.
                    tv_ConfigList.Nodes[1].Nodes[iPos].Remove();
                }
                else
                {
                    //判断设备是否属于组
                    if (pDevConfig.nGroupNo < 16)
                    {
                        // A device in group 0–15 is listed under that group instead, so it leaves
                        // the device list.
                        tv_ConfigList.Nodes[1].Nodes[iPos].Remove();
                    }
                    else
                    {
                        // Updates the existing node in place rather than replacing it, which keeps
                        // its position in the list.
                        tv_ConfigList.Nodes[1].Nodes[iPos].Text = mTreeNode.Text;
                        tv_ConfigList.Nodes[1].Nodes[iPos].ImageIndex = mTreeNode.ImageIndex;
                        tv_ConfigList.Nodes[1].Nodes[iPos].SelectedImageIndex = mTreeNode.SelectedImageIndex;
                    }
                }
            }
            else  //树中未匹配该节点
            {
                //设备中插入，判断其在线且未加入组
                if (pDevConfig.nDevStatus < 0xF0 && pDevConfig.nGroupNo > 15)
                {
                    // Example: with 101 and 110 listed, device 5 (name 105) gets pPos 0 and is
                    // inserted at index 1.
                    tv_ConfigList.Nodes[1].Nodes.Insert((iPos + 1), mTreeNode);  //插入到比其小的最后节点之后(无则为首)
                }
            }

            //遍历组
            for (int i = 0; i < 16; i++)
            {
                //判断是否在组中
                if (pDevConfig.nGroupNo != i)
                {
                    //不属于该组，清除
                    if (TreeNodeFindChild(tv_ConfigList.Nodes[2].Nodes[i], iNameId, ref iPos) == true)
                    {
                        // Removing the device from every other group moves it cleanly when its
                        // group number changes. With nGroupNo above 15, it is removed from all
                        // groups.
                        tv_ConfigList.Nodes[2].Nodes[i].Nodes[iPos].Remove();
                    }
                }
                else
                {
                    // In its own group, the node is updated, removed when the status is 0xF0 or
                    // above, or inserted in order when the status is below 0xF0.
                    if (TreeNodeFindChild(tv_ConfigList.Nodes[2].Nodes[i], iNameId, ref iPos) == true)
                    {
                        if (pDevConfig.nDevStatus >= 0xF0)
                        {
                            tv_ConfigList.Nodes[2].Nodes[i].Nodes[iPos].Remove();
                        }
                        else
                        {
                            tv_ConfigList.Nodes[2].Nodes[i].Nodes[iPos].Text = mTreeNode.Text;
                            tv_ConfigList.Nodes[2].Nodes[i].Nodes[iPos].ImageIndex = mTreeNode.ImageIndex;
                            tv_ConfigList.Nodes[2].Nodes[i].Nodes[iPos].SelectedImageIndex = mTreeNode.SelectedImageIndex;
                        }
                    }
                    else
                    {
                        //在组中插入,判断其在线
                        if (pDevConfig.nDevStatus < 0xF0)
                        {
                            // This insertion and the one into the device list exclude each other
                            // (nGroupNo equal to a group 0–15 versus above 15), so mTreeNode never
                            // gets two parents.
                            tv_ConfigList.Nodes[2].Nodes[i].Nodes.Insert((iPos + 1), mTreeNode);  //插入到比其小的最后节点之后(无则为首)
                        }
                    }
                }
            }
        }

        //修改树节点-组
        private void update_node_group_desc(int pGroupNo, string pText)
        {
            // Accepts group entries 0–16: entry 16 renames the multicast root, and 0–15 rename the
            // group child at that position.
            if(pGroupNo > 16 || pGroupNo < 0)
            {
                return;
            }

            if(pGroupNo == 16)
            {
                tv_ConfigList.Nodes[0].Text = devRes.devlang.GetLangDesc("cmulti") + " " + pText;
            }
            else
            {
                tv_ConfigList.Nodes[2].Nodes[pGroupNo].Text = "[G" + pGroupNo.ToString() + "] " + pText;
            }
        }

        //修改树节点-设备
        private void update_node_device_desc(int pAddr, string pText)
        {
            // Only device addresses 0–63 are handled.
            if(pAddr < 0 || pAddr > 63)
            {
                return;
            }

            int iName = pAddr + 100;
            int i;
            string strPara = iName.ToString();

            // Looks for the node where update_device_config placed it: the device list when
            // nGroupNo is above 15, otherwise that group's children. If the node is absent,
            // nothing changes.
            if (devRes.dalidev.mDaliDevConfig[pAddr].nGroupNo > 15)
            {
                //设在的设备节点
                for (i = 0; i < tv_ConfigList.Nodes[1].Nodes.Count; i++)
                {
                    if (tv_ConfigList.Nodes[1].Nodes[i].Name == strPara)
                    {
                        tv_ConfigList.Nodes[1].Nodes[i].Text = "[A" + pAddr.ToString() + "] " + pText;
                        break;
                    }
                }
            }
            else
            {
                //组中的节点
                int groupNo = devRes.dalidev.mDaliDevConfig[pAddr].nGroupNo;
                for (i = 0; i < tv_ConfigList.Nodes[2].Nodes[groupNo].Nodes.Count; i++)
                {
                    if (tv_ConfigList.Nodes[2].Nodes[groupNo].Nodes[i].Name == strPara)
                    {
                        tv_ConfigList.Nodes[2].Nodes[groupNo].Nodes[i].Text = "[A" + pAddr.ToString() + "] " + pText;
                        break;
                    }
                }
            }
        }

        //从DataGridView同步数据-组
        //参数1:组地址
        //参数2：行Id
        //参数3：配置值
        //参数4：文字
        private void update_group_config_from_dgv(int pAddr,int pRowsId,int pValue,string pText)
        {
            int scValue=0;
           
            // Writes one edited parameter into mDaliGroupConfig[pAddr], chosen by row. Combo rows
            // store pValue (the item index), and text rows use pText; rows without a case, such as
            // the group number, are ignored.
            switch (pRowsId)
            {
                // The description also renames the tree node, so the tree follows the grid while
                // typing.
                case GroupRowsIndex.Desc: //description
                    //同步，列表区
                    devRes.dalidev.mDaliGroupConfig[pAddr].nDesc = pText;
                    //同步，树菜单
                    update_node_group_desc(pAddr, pText);
                    break;
                case GroupRowsIndex.FadeRate: //fade rate
                    devRes.dalidev.mDaliGroupConfig[pAddr].nFadeRate = pValue;
                    break;
                case GroupRowsIndex.FadeTime: //fade time
                    devRes.dalidev.mDaliGroupConfig[pAddr].nFadeTime = pValue;
                    break;
                case GroupRowsIndex.MinLevel:   //min level
                    devRes.dalidev.mDaliGroupConfig[pAddr].nMinLevel = pValue;
                    break;
                case GroupRowsIndex.MaxLevel:  //max level
                    devRes.dalidev.mDaliGroupConfig[pAddr].nMaxLevel = pValue;
                    break;
                case GroupRowsIndex.PowerOnLevel:  //power on level
                    devRes.dalidev.mDaliGroupConfig[pAddr].nPowerOnLevel = pValue;
                    break;
                case GroupRowsIndex.FailureLevel: //system failure level
                    devRes.dalidev.mDaliGroupConfig[pAddr].nSystemFailureLevel = pValue;
                    break;
                case GroupRowsIndex.TestLevel: //test level
                    devRes.dalidev.mDaliGroupConfig[pAddr].nTestLevel = pValue;
                    break;
                case GroupRowsIndex.GoToScene: //test scene
                    devRes.dalidev.mDaliGroupConfig[pAddr].nGotoScene = pValue;
                    break;
                case GroupRowsIndex.TestTC: //test temperature
                    try
                    {
                        // Text that does not parse as an int, including an empty box in mid-edit,
                        // stores 3000 instead.
                        scValue = int.Parse(pText);
                    }
                    catch
                    {
                        scValue = 3000;
                    }
                    devRes.dalidev.mDaliGroupConfig[pAddr].nTC = scValue;
                    break;
            }
        }

        //从DataGridView同步数据-设备, 假定按行存储
        //参数1:设备地址
        //参数2:行Id，用于指定行
        //参数3:配置值
        //参数4:文本
        private void update_device_config_from_dgv(int pAddr,int pRowsId, int pValue,string pText)
        {
            // Scene rows lie between SceneLevel and TestLevel, so row SceneLevel + 5 writes
            // nSceneLevel[5]. This returns before the switch, which handles the remaining rows.
            if (pRowsId >= DeviceRowsIndex.SceneLevel && pRowsId < DeviceRowsIndex.TestLevel)  //存储动态亮度
            {
                devRes.dalidev.mDaliDevConfig[pAddr].nSceneLevel[(pRowsId - DeviceRowsIndex.SceneLevel)] = pValue;
                return;
            }

            int scValue=0;
            switch (pRowsId)
            {
                // As with groups, the description is also pushed to the tree node, which
                // update_node_device_desc finds through the device's cached group number.
                case DeviceRowsIndex.Desc: //description
                    //同步，列表区
                    devRes.dalidev.mDaliDevConfig[pAddr].nDevDesc = pText;
                    //同步，树菜单
                    update_node_device_desc(pAddr, pText);
                    break;
                case DeviceRowsIndex.FadeRate: //fade rate
                    devRes.dalidev.mDaliDevConfig[pAddr].nFadeRate = pValue;
                    break;
                case DeviceRowsIndex.FadeTime: //fade time
                    devRes.dalidev.mDaliDevConfig[pAddr].nFadeTime = pValue;
                    break;
                case DeviceRowsIndex.MinLevel:   //min level
                    devRes.dalidev.mDaliDevConfig[pAddr].nMinLevel = pValue;
                    break;
                case DeviceRowsIndex.MaxLevel:  //max level
                    devRes.dalidev.mDaliDevConfig[pAddr].nMaxLevel = pValue;
                    break;
                case DeviceRowsIndex.PowerOnLevel:  //power on level
                    devRes.dalidev.mDaliDevConfig[pAddr].nPowerOnLevel = pValue;
                    break;
                case DeviceRowsIndex.FailureLevel: //system failure level
                    devRes.dalidev.mDaliDevConfig[pAddr].nSystemFailureLevel = pValue;
                    break;
                case DeviceRowsIndex.TestLevel: //test level
                    devRes.dalidev.mDaliDevConfig[pAddr].nTestLevel = pValue;
                    break;
                case DeviceRowsIndex.GoToScene: //test scene
                    devRes.dalidev.mDaliDevConfig[pAddr].nGotoScene= pValue;
                    break;
                case DeviceRowsIndex.TestTC: //test temperature
                    try
                    {
                        // Same fallback as the group version: unparsable text stores 3000.
                        scValue = int.Parse(pText);
                    }
                    catch
                    {
                        scValue = 3000;
                    }
                    devRes.dalidev.mDaliDevConfig[pAddr].nTC = scValue;
                    break;
            }
        }

        //读取缓存中设备配置写入到 dgv 假定按行存储
        private void set_device_config_to_dgv()
        {
            // Runs only with a device selected; cells are addressed by DeviceRowsIndex, so the
            // device layout must be loaded.
            if ((mParaTypeId < 0) || (mParaTypeId > 63))
            {
                return;
            }

            if (devRes.dalidev.mDaliDevConfig == null)
            {
                return;
            }
 
            // Each field is clamped in the cache before lookup, which bounds the dictionary key:
            // 16 for fade rate, fade time and device recall scene, 256 for levels, and 254 for
            // test level and physical minimum.
            int iAddr = mParaTypeId;

            //地址
            dgv_paraList.Rows[DeviceRowsIndex.Addr].Cells[2].Value = iAddr.ToString();  
            //描述
            if (devRes.dalidev.mDaliDevConfig[iAddr].nDevDesc == null)
            {
                // A null description is replaced in the cache with an empty string before display.
                devRes.dalidev.mDaliDevConfig[iAddr].nDevDesc = "";
            }
            dgv_paraList.Rows[DeviceRowsIndex.Desc].Cells[2].Value = devRes.dalidev.mDaliDevConfig[iAddr].nDevDesc;
            
            //fade rate
            if(devRes.dalidev.mDaliDevConfig[iAddr].nFadeRate >= 16)
            {
                // Clamped values of 16 or 256 lie beyond what store_device_config sends (fades up
                // to 15, levels up to 255), so such a field is left out of the next store.
                devRes.dalidev.mDaliDevConfig[iAddr].nFadeRate = 16;
            }
            dgv_paraList.Rows[DeviceRowsIndex.FadeRate].Cells[2].Value = devRes.dalicomm.dicFadeRate[devRes.dalidev.mDaliDevConfig[iAddr].nFadeRate];

            //fade time
            if (devRes.dalidev.mDaliDevConfig[iAddr].nFadeTime >= 16)
            {
                devRes.dalidev.mDaliDevConfig[iAddr].nFadeTime = 16;
            }
            dgv_paraList.Rows[DeviceRowsIndex.FadeTime].Cells[2].Value = devRes.dalicomm.dicFadeTime[devRes.dalidev.mDaliDevConfig[iAddr].nFadeTime];

            //min level
            if (devRes.dalidev.mDaliDevConfig[iAddr].nMinLevel >= 256)
            {
                // Example: a cached min level of 300 is written back as 256 and shown as
                // dicDT6CurveM[256].
                devRes.dalidev.mDaliDevConfig[iAddr].nMinLevel = 256;
            }
            dgv_paraList.Rows[DeviceRowsIndex.MinLevel].Cells[2].Value = devRes.dalicomm.dicDT6CurveM[devRes.dalidev.mDaliDevConfig[iAddr].nMinLevel];

            //max level
            if (devRes.dalidev.mDaliDevConfig[iAddr].nMaxLevel >= 256)
            {
                devRes.dalidev.mDaliDevConfig[iAddr].nMaxLevel = 256;
            }
            dgv_paraList.Rows[DeviceRowsIndex.MaxLevel].Cells[2].Value = devRes.dalicomm.dicDT6CurveM[devRes.dalidev.mDaliDevConfig[iAddr].nMaxLevel];
            
            //power on
            if (devRes.dalidev.mDaliDevConfig[iAddr].nPowerOnLevel >= 256)
            {
                devRes.dalidev.mDaliDevConfig[iAddr].nPowerOnLevel = 256;
            }
            dgv_paraList.Rows[DeviceRowsIndex.PowerOnLevel].Cells[2].Value = devRes.dalicomm.dicDT6CurveM[devRes.dalidev.mDaliDevConfig[iAddr].nPowerOnLevel];

            //system failure
            if (devRes.dalidev.mDaliDevConfig[iAddr].nSystemFailureLevel >= 256)
            {
                devRes.dalidev.mDaliDevConfig[iAddr].nSystemFailureLevel = 256;
            }
            dgv_paraList.Rows[DeviceRowsIndex.FailureLevel].Cells[2].Value = devRes.dalicomm.dicDT6CurveM[devRes.dalidev.mDaliDevConfig[iAddr].nSystemFailureLevel];

            //recall scene
            if (devRes.dalidev.mDaliDevConfig[iAddr].nGotoScene >= 16)
            {
                // The device recall scene is clamped to 16, whereas set_group_config_to_dgv clamps
                // to 15.
                devRes.dalidev.mDaliDevConfig[iAddr].nGotoScene = 16;
            }
            dgv_paraList.Rows[DeviceRowsIndex.GoToScene].Cells[2].Value = devRes.dalicomm.dicScene[devRes.dalidev.mDaliDevConfig[iAddr].nGotoScene];

            //test level
            if (devRes.dalidev.mDaliDevConfig[iAddr].nTestLevel > 254)
            {
                devRes.dalidev.mDaliDevConfig[iAddr].nTestLevel = 254;
            }
            dgv_paraList.Rows[DeviceRowsIndex.TestLevel].Cells[2].Value = devRes.dalicomm.dicDT6CurveM[devRes.dalidev.mDaliDevConfig[iAddr].nTestLevel];

            //physical min level
            if (devRes.dalidev.mDaliDevConfig[iAddr].nPhysMinLevel > 254)
            {
                devRes.dalidev.mDaliDevConfig[iAddr].nPhysMinLevel = 254;
            }
            dgv_paraList.Rows[DeviceRowsIndex.PhysMinLevel].Cells[2].Value = devRes.dalicomm.dicDT6CurveM[devRes.dalidev.mDaliDevConfig[iAddr].nPhysMinLevel];

            //group
            if (devRes.dalidev.mDaliDevConfig[iAddr].nGroupNo > 15)
            {
                // The group cell shows the text "NotJoin" for numbers above 15, and otherwise the
                // number itself.
                dgv_paraList.Rows[DeviceRowsIndex.Group].Cells[2].Value = "NotJoin";
            }
            else
            {
                dgv_paraList.Rows[DeviceRowsIndex.Group].Cells[2].Value = devRes.dalidev.mDaliDevConfig[iAddr].nGroupNo;
            }

            //type
            dgv_paraList.Rows[DeviceRowsIndex.DevType].Cells[2].Value = devRes.dalidev.mDaliDevConfig[iAddr].nDeviceTye;
            //test temp
            dgv_paraList.Rows[DeviceRowsIndex.TestTC].Cells[2].Value = devRes.dalidev.mDaliDevConfig[iAddr].nTC.ToString();

            // All 16 scene levels are clamped and shown the same way as the other level rows.
            for (int i = 0; i < 16; i++)
            {
                if (devRes.dalidev.mDaliDevConfig[iAddr].nSceneLevel[i] >= 256)
                {
                    devRes.dalidev.mDaliDevConfig[iAddr].nSceneLevel[i] = 256;
                }

                dgv_paraList.Rows[DeviceRowsIndex.SceneLevel + i].Cells[2].Value = devRes.dalicomm.dicDT6CurveM[devRes.dalidev.mDaliDevConfig[iAddr].nSceneLevel[i]];
            }
        }

        //读取已缓存的组配置并写入到 dgv 
        private void set_group_config_to_dgv()
        {
            if(mParaTypeId <100 && mParaTypeId > 116)
            {
                return;
            }

            // Returns when the group cache array is missing.
            if (devRes.dalidev.mDaliGroupConfig == null)
            {
                return;
            }

            //组号
            int iAddr = mParaTypeId - 100;
            // Entry 16 shows 0xFF (255) as its group number; groups 0–15 show their own index.
            if(iAddr > 15)
            {
                //组播
                dgv_paraList.Rows[GroupRowsIndex.Addr].Cells[2].Value = 0xFF;
            }
            else
            {
                //组0 - 组15
                dgv_paraList.Rows[GroupRowsIndex.Addr].Cells[2].Value = iAddr.ToString();
            }
            
            //描述
            if(devRes.dalidev.mDaliGroupConfig[iAddr].nDesc == null)
            {
                // A null group description is replaced in the cache with an empty string.
                devRes.dalidev.mDaliGroupConfig[iAddr].nDesc = "";
            }
            dgv_paraList.Rows[GroupRowsIndex.Desc].Cells[2].Value = devRes.dalidev.mDaliGroupConfig[iAddr].nDesc;

            //fade rate
            if (devRes.dalidev.mDaliGroupConfig[iAddr].nFadeRate >= 16)
            {
                devRes.dalidev.mDaliGroupConfig[iAddr].nFadeRate = 16;
            }
            dgv_paraList.Rows[GroupRowsIndex.FadeRate].Cells[2].Value = devRes.dalicomm.dicFadeRate[devRes.dalidev.mDaliGroupConfig[iAddr].nFadeRate];

            //fade time
            if (devRes.dalidev.mDaliGroupConfig[iAddr].nFadeTime >= 16)
            {
                devRes.dalidev.mDaliGroupConfig[iAddr].nFadeTime = 16;
            }
            dgv_paraList.Rows[GroupRowsIndex.FadeTime].Cells[2].Value = devRes.dalicomm.dicFadeTime[devRes.dalidev.mDaliGroupConfig[iAddr].nFadeTime];

            //min level
            if (devRes.dalidev.mDaliGroupConfig[iAddr].nMinLevel >= 256)
            {
                devRes.dalidev.mDaliGroupConfig[iAddr].nMinLevel = 256;
            }
            dgv_paraList.Rows[GroupRowsIndex.MinLevel].Cells[2].Value = devRes.dalicomm.dicDT6CurveM[devRes.dalidev.mDaliGroupConfig[iAddr].nMinLevel];

            //max level
            if (devRes.dalidev.mDaliGroupConfig[iAddr].nMaxLevel >= 256)
            {
                devRes.dalidev.mDaliGroupConfig[iAddr].nMaxLevel = 256;
            }
            dgv_paraList.Rows[GroupRowsIndex.MaxLevel].Cells[2].Value = devRes.dalicomm.dicDT6CurveM[devRes.dalidev.mDaliGroupConfig[iAddr].nMaxLevel];

            //power on
            if (devRes.dalidev.mDaliGroupConfig[iAddr].nPowerOnLevel >= 256)
            {
                devRes.dalidev.mDaliGroupConfig[iAddr].nPowerOnLevel = 256;
            }
            dgv_paraList.Rows[GroupRowsIndex.PowerOnLevel].Cells[2].Value = devRes.dalicomm.dicDT6CurveM[devRes.dalidev.mDaliGroupConfig[iAddr].nPowerOnLevel];

            //system failure
            if (devRes.dalidev.mDaliGroupConfig[iAddr].nSystemFailureLevel >= 256)
            {
                devRes.dalidev.mDaliGroupConfig[iAddr].nSystemFailureLevel = 256;
            }
            dgv_paraList.Rows[GroupRowsIndex.FailureLevel].Cells[2].Value = devRes.dalicomm.dicDT6CurveM[devRes.dalidev.mDaliGroupConfig[iAddr].nSystemFailureLevel];

            //recall scene
            if (devRes.dalidev.mDaliGroupConfig[iAddr].nGotoScene >= 15)
            {
                // The group recall scene is clamped to 15 before it indexes dicScene.
                devRes.dalidev.mDaliGroupConfig[iAddr].nGotoScene = 15;
            }
            dgv_paraList.Rows[GroupRowsIndex.GoToScene].Cells[2].Value = devRes.dalicomm.dicScene[devRes.dalidev.mDaliGroupConfig[iAddr].nGotoScene];

            //test level
            if (devRes.dalidev.mDaliGroupConfig[iAddr].nTestLevel > 254)
            {
                devRes.dalidev.mDaliGroupConfig[iAddr].nTestLevel = 254;
            }
            dgv_paraList.Rows[GroupRowsIndex.TestLevel].Cells[2].Value = devRes.dalicomm.dicDT6CurveM[devRes.dalidev.mDaliGroupConfig[iAddr].nTestLevel];

            // Test temperature is shown as plain text, without clamping.
            dgv_paraList.Rows[GroupRowsIndex.TestTC].Cells[2].Value = devRes.dalidev.mDaliGroupConfig[iAddr].nTC.ToString();
        }

        //存储组配置
        //参数1:组地址
        private void store_group_config(int pAddr)
        {
            //暂存数据
            List<byte> tmpData = new List<byte>();

            //最小亮度
            if (devRes.dalidev.mDaliGroupConfig[pAddr].nMinLevel <= 255)
            {
                // The payload is a flat list of pairs: a store command byte followed by its value.
                // Each field is added only when in range, so values clamped to 256 or 16 for
                // display are skipped. Example: if only min 10 and max 254 are in range, the list
                // is four bytes.
                tmpData.Add((byte)devRes.DALI_CList.STORE_DTR_AS_MIN_LEVEL);
                tmpData.Add((byte)(devRes.dalidev.mDaliGroupConfig[pAddr].nMinLevel));
            }

            //最大亮度
            if (devRes.dalidev.mDaliGroupConfig[pAddr].nMaxLevel <= 255)
            {
                tmpData.Add((byte)devRes.DALI_CList.STORE_DTR_AS_MAX_LEVEL);
                tmpData.Add((byte)(devRes.dalidev.mDaliGroupConfig[pAddr].nMaxLevel));
            }

            //fade rate
            if (devRes.dalidev.mDaliGroupConfig[pAddr].nFadeRate <= 15)
            {
                tmpData.Add((byte)devRes.DALI_CList.STORE_DTR_AS_FADE_RATE);
                tmpData.Add((byte)(devRes.dalidev.mDaliGroupConfig[pAddr].nFadeRate));
            }

            //fade time
            if (devRes.dalidev.mDaliGroupConfig[pAddr].nFadeTime <= 15)
            {
                tmpData.Add((byte)devRes.DALI_CList.STORE_DTR_AS_FADE_TIME);
                tmpData.Add((byte)(devRes.dalidev.mDaliGroupConfig[pAddr].nFadeTime));
            }

            //上电亮度
            if (devRes.dalidev.mDaliGroupConfig[pAddr].nPowerOnLevel <= 255)
            {
                tmpData.Add((byte)devRes.DALI_CList.STORE_DTR_AS_POWER_ON_LEVEL);
                tmpData.Add((byte)(devRes.dalidev.mDaliGroupConfig[pAddr].nPowerOnLevel));
            }

            //失效亮度
            if (devRes.dalidev.mDaliGroupConfig[pAddr].nSystemFailureLevel <= 255)
            {
                tmpData.Add((byte)devRes.DALI_CList.STORE_DTR_AS_SYS_FAILURE_LEVEL);
                tmpData.Add((byte)(devRes.dalidev.mDaliGroupConfig[pAddr].nSystemFailureLevel));
            }
            
            //Knx组基址
            if(pAddr >= 16)
            {
                // The target byte is 0xFF for entry 16 and 0x80 plus the group number otherwise,
                // so group 3 becomes 0x83.
                pAddr = 0xFF;
            }
            else
            {
                pAddr = pAddr + 0x80;
            }

            // The whole list goes out in one call, even when no field was in range.
            devRes.dalireq.bus_config_store((byte)pAddr,tmpData);
        }

        //存储设备配置
        //参数1：设备地址
        private void store_device_config(int pAddr)
        {
            //暂存数据
            List<byte> tmpData = new List<byte>();

            // Devices with a status of 0xF0 or above are not stored at all.
            if(devRes.dalidev.mDaliDevConfig[pAddr].nDevStatus >= 0xF0)
            {
                return;
            }

            //场景亮度
            for (int i = 0; i < 16; i++)
            {
                // Scene commands are consecutive from STORE_DTR_AS_SCENE_B, so scene i uses that
                // code plus i. A level of 128 for scene 4 adds the pair (SCENE_B + 4, 128).
                if(devRes.dalidev.mDaliDevConfig[pAddr].nSceneLevel[i] <= 255)
                {
                    tmpData.Add((byte)(devRes.DALI_CList.STORE_DTR_AS_SCENE_B + i));
                    tmpData.Add((byte)(devRes.dalidev.mDaliDevConfig[pAddr].nSceneLevel[i]));
                }
            }

            //最小亮度
            if (devRes.dalidev.mDaliDevConfig[pAddr].nMinLevel <= 255)
            {
                tmpData.Add((byte)devRes.DALI_CList.STORE_DTR_AS_MIN_LEVEL);
                tmpData.Add((byte)(devRes.dalidev.mDaliDevConfig[pAddr].nMinLevel));
            }
            //最大亮度
            if (devRes.dalidev.mDaliDevConfig[pAddr].nMaxLevel <= 255)
            {
                tmpData.Add((byte)devRes.DALI_CList.STORE_DTR_AS_MAX_LEVEL);
                tmpData.Add((byte)(devRes.dalidev.mDaliDevConfig[pAddr].nMaxLevel));
            }
            //fade rate
            if (devRes.dalidev.mDaliDevConfig[pAddr].nFadeRate <= 15)
            {
                tmpData.Add((byte)devRes.DALI_CList.STORE_DTR_AS_FADE_RATE);
                tmpData.Add((byte)(devRes.dalidev.mDaliDevConfig[pAddr].nFadeRate));
            }
            //fade time
            if (devRes.dalidev.mDaliDevConfig[pAddr].nFadeTime <= 15)
            {
                tmpData.Add((byte)devRes.DALI_CList.STORE_DTR_AS_FADE_TIME);
                tmpData.Add((byte)(devRes.dalidev.mDaliDevConfig[pAddr].nFadeTime));
            }
            //上电亮度
            if (devRes.dalidev.mDaliDevConfig[pAddr].nPowerOnLevel <= 255)
            {
                tmpData.Add((byte)devRes.DALI_CList.STORE_DTR_AS_POWER_ON_LEVEL);
                tmpData.Add((byte)(devRes.dalidev.mDaliDevConfig[pAddr].nPowerOnLevel));
            }

            //失效亮度
            if (devRes.dalidev.mDaliDevConfig[pAddr].nSystemFailureLevel <= 255)
            {
                tmpData.Add((byte)devRes.DALI_CList.STORE_DTR_AS_SYS_FAILURE_LEVEL);
                tmpData.Add((byte)(devRes.dalidev.mDaliDevConfig[pAddr].nSystemFailureLevel));
            }

            // Unlike store_group_config, the device address 0–63 is sent unchanged as the target
            // byte, with the scene pairs ahead of the other fields.
            devRes.dalireq.bus_config_store((byte)pAddr, tmpData);
        }

        //从设备读取
        private void Btn_Read_Click(object sender, EventArgs e)
        {
            // Reading is limited to devices 0–63; in group mode the button is also hidden.
            if (mParaTypeId < 0 || mParaTypeId > 63)
            {
                return;
            }

            List<byte> tmpD = new List<byte>();
            // The query carries a single 0xff data byte.
            tmpD.Add(0xff);

            devRes.dalireq.bus_query_device((byte)(mParaTypeId), tmpD);
        }

        //保存设备，严格限制地址
        private void Btn_StoreDevice_Click(object sender, EventArgs e)
        {
            if (mParaTypeId >= 0 && mParaTypeId <= 63)
            {
                store_device_config(mParaTypeId);
            }
            else if (mParaTypeId >= 100 && mParaTypeId <= 116)
            {
                store_group_config(mParaTypeId - 100);
            }
        }

        private void Btn_FromSpecDevice_Click(object sender, EventArgs e)
        {
            // Queries any device 0–63 typed into tb_ReadDev, independent of the tree selection.
            // Empty text, non-numeric text (int.Parse throws and the catch absorbs it) and numbers
            // outside 0–63 all fall through to the prompt below; only a successful send returns
            // early.
            try
            {
                if (tb_ReadDev.Text != "")
                {
                    int iId = int.Parse(tb_ReadDev.Text);
                    if(iId >= 0 && iId <= 63)
                    {
                        List<byte> tmpD = new List<byte>();
                        tmpD.Add(0xff);

                        devRes.dalireq.bus_query_device((byte)(iId), tmpD);
                        return;
                    }
                }
            }
            catch
            {

            }

            // Reached on every path that did not send a query.
            string message = devRes.devlang.GetLangDesc("message_tip_input_devaddr");
            MessageBox.Show(message);
        }

        //重新排序设备
        public void RefreshAllDevice()
        {
            //刷新组
            this.TreeView_Init();

            //分配节点
            for (int i = 0; i < 64; i++)
            {
                // TreeView_Init has emptied the device list and the group lists, so each of the 64
                // devices is reinserted through update_device_config, which finds no existing node
                // and inserts it in ascending order.
                update_device_config(i, devRes.dalidev.mDaliDevConfig[i]);
                // The flag is set on every cached device after its node has been rebuilt.
                devRes.dalidev.mDaliDevConfig[i].nUpdateFlag = true;
            }

            //显示行配置
            this.dgv_paraList.Rows.Clear();
            // The previously selected node was discarded by TreeView_Init, so the grid is cleared
            // and the selection is reset to match.
            mParaTypeId = -1;
        }

        private void RearrangementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The context-menu item rebuilds the whole tree, restoring ascending order everywhere.
            RefreshAllDevice();
        }
    }
}
