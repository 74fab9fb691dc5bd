/*
 * UI tests of the main window's DALI features, each run in its own Ui. Tests click named controls,
 * set answers before actions that show message boxes (checked through Messages), and wait for
 * queued requests with WaitIdle. Gateway traffic is checked in Printed as "1.1.10 property 205:
 * bytes". After ConnectDali and ReadAll, tree node 1 lists devices and node 2 holds groups. Node
 * names are 100 plus the short address, so A0 is "100".
 */
using System.Linq;
using System.Windows.Forms;
using FalconDemo.knx;
using FalconDemo.subform;
using Xunit;

namespace KnxDali.Tests
{
    public class DaliTests
    {
        /// <summary>
        /// Children are returned in tree order, so the assertions also check sorting.
        /// </summary>
        static string[] Names(TreeNode pNode)
        {
            return pNode.Nodes.Cast<TreeNode>().Select(n => n.Name).ToArray();
        }

        [Fact]
        public void DaliConnectReadsTheBusInfoAndDisconnects()
        {
            using (Ui ui = new Ui())
            {
                ui.ConnectDali();
                // The bus voltage and current are read on connect and appear both in the label and
                // as separate monitor lines in column 4.
                Assert.Equal("16V / 45mA", ui.Get<ToolStripLabel>("tsl_BusInfo").Text);
                ListView nMonitor = Ui.Get<ListView>(ui.Get<dev_monitor>("mformDevMonitor"), "lv_DebugOut");
                string[] nLines = nMonitor.Items.Cast<ListViewItem>().Select(i => i.SubItems[4].Text).ToArray();
                Assert.Contains("DALI总线信息", nLines);
                Assert.Contains("电压：16V", nLines);
                Assert.Contains("电流：45mA", nLines);
                // The button text changes after the click returns, so the test polls; "断开" is the
                // disconnect caption.
                Ui.WaitFor(() => ui.Get<Button>("btn_DaliConnect").Text == "断开");

                ui.Click("btn_DaliConnect");
                // The second click clears DaliBusState at once, but the label only resets later,
                // hence WaitFor.
                Assert.False(dalibus.DaliBusState);
                Ui.WaitFor(() => ui.Get<ToolStripLabel>("tsl_BusInfo").Text == "- / -");
            }
        }

        [Fact]
        public void DaliConnectWithoutKnxAsksToConnectKnx()
        {
            using (Ui ui = new Ui())
            {
                // The second KNX click disconnects KNX, so the DALI click only shows "请先连接KNX" and
                // starts nothing.
                ui.ConnectKnx();
                ui.Click("btn_KNXConnect");
                ui.AnswerMessage();
                ui.Click("btn_DaliConnect");
                Assert.Equal(new[] { "请先连接KNX" }, ui.Messages);
                Assert.False(dalibus.DaliBusState);
            }
        }

        [Fact]
        public void DaliConnectWithoutGatewaySaysInputError()
        {
            using (Ui ui = new Ui())
            {
                ui.ConnectKnx(false);
                ui.AnswerMessage();
                ui.Click("btn_DaliConnect");
                ui.AnswerMessage();
                // The handler is private, so it is invoked by reflection. Both paths must report
                // "输入错误" and leave DALI off.
                Ui.Call(ui.Form, "ToolStripButton1_Click_3", null, System.EventArgs.Empty);
                Assert.Equal(new[] { "输入错误", "输入错误" }, ui.Messages);
                Assert.False(dalibus.DaliBusState);
            }
        }

        [Fact]
        public void DaliMenuBeforeDaliConnectAsksToConnectDali()
        {
            using (Ui ui = new Ui())
            {
                ui.ConnectKnx();
                ui.AnswerMessage();
                ui.Click("配置读取所有配置ToolStripMenuItem");
                Assert.Equal(new[] { "请先连接DALI网关" }, ui.Messages);
                // A read started before DALI is connected must queue no request at all.
                Assert.Equal(0, dalibus.WaitCmdNum);
            }
        }

        [Fact]
        public void ReadAllConfigurationsShowsDevicesGroupsAndValues()
        {
            using (Ui ui = new Ui())
            {
                ui.ConnectDali();
                ui.ReadAll();
                TreeView nTree = ui.Tree;
                // Device 1 ("101") sits under a group node instead of among the device nodes,
                // because it belongs to a group.
                Assert.Equal(new[] { "100", "102" }, Names(nTree.Nodes[1]));
                Assert.Equal(new[] { "101" }, Names(nTree.Nodes[2].Nodes[2]));
                // Devices 100 and 102 have different images (12 and 13), so image indices also
                // follow the read data.
                Assert.Equal(new[] { 12, 13 }, nTree.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.ImageIndex));

                nTree.SelectedNode = nTree.Nodes[1].Nodes[0];
                DataGridView nGrid = ui.Grid;
                string[] nValues = nGrid.Rows.Cast<DataGridViewRow>().Select(r => System.Convert.ToString(r.Cells[2].Value)).ToArray();
                // Column 2 of the first 14 rows holds formatted values, such as fade "2.0s", rate
                // "45 Steps/s" and levels as percentages.
                Assert.Equal(new[] { "0", "", "6", "NotJoin", "2.0s", "45 Steps/s", "100%", "0.991%", "100%", "100%", "0.991%", "100%", "3.206%", "MASK" },
                    nValues.Take(14));
                // update_form_language must also retitle grid rows, not just controls, so row 14
                // reads "场景3" afterwards.
                ui.Config.update_form_language();
                Assert.Equal("场景3", nGrid.Rows[14].Cells[1].Value);
            }
        }

        [Fact]
        public void DevicesReadOneByOneStandInAddressOrder()
        {
            using (Ui ui = new Ui())
            {
                ui.ConnectDali();
                // Reading address 2 before 0 still lists 100 first, so the tree is ordered by
                // address, not by arrival.
                foreach (string nAddr in new[] { "2", "0" })
                {
                    Ui.Get<TextBox>(ui.Config, "tb_ReadDev").Text = nAddr;
                    Ui.Get<Button>(ui.Config, "btn_FromSpecDevice").PerformClick();
                    ui.WaitIdle();
                }
                Assert.Equal(new[] { "100", "102" }, Names(ui.Tree.Nodes[1]));
            }
        }

        [Fact]
        public void SyncAllDevicesQueriesTheLineThenReadsIt()
        {
            using (Ui ui = new Ui())
            {
                ui.ConnectDali();
                ui.Click("同步所有设备ToolStripMenuItem");
                ui.WaitIdle();
                // 02 FF FF is the query-many frame from DaliDecodeTests; the devices then show up
                // in the tree.
                Assert.Contains("1.1.10 property 205: 02 FF FF", ui.Printed);
                Assert.Equal(new[] { "100", "102" }, Names(ui.Tree.Nodes[1]));
            }
        }

        [Fact]
        public void InitialiseItemsAssignAddressesThenReadTheLine()
        {
            using (Ui ui = new Ui())
            {
                ui.ConnectDali();
                ui.Click("初始化总线ToolStripMenuItem");
                ui.Click("初始化无地址ToolStripMenuItem");
                ui.WaitIdle();
                // Both initialise items send their own 01-prefixed frame before the line is read
                // back.
                Assert.Contains("1.1.10 property 205: 01 00", ui.Printed);
                Assert.Contains("1.1.10 property 205: 01 01", ui.Printed);
                Assert.Equal(new[] { "101" }, Names(ui.Tree.Nodes[2].Nodes[2]));
            }
        }

        [Fact]
        public void TerminateDropsTheWaitingRequests()
        {
            using (Ui ui = new Ui())
            {
                ui.ConnectDali();
                // PerformClick returns before the queue drains, so more than 64 requests are still
                // waiting.
                ui.Get<ToolStripMenuItem>("配置读取所有配置ToolStripMenuItem").PerformClick();
                Assert.True(dalibus.WaitCmdNum > 64);
                ui.Click("终止操作ToolStripMenuItem");
                // Terminate empties the queue except for at most one request and sends the F3
                // terminal byte, which is printed later.
                Assert.True(dalibus.WaitCmdNum <= 1);
                Ui.WaitFor(() => ui.Printed.Contains("1.1.10 property 205: F3"));
            }
        }

        [Fact]
        public void ChannelTwoWorksOnTheGatewaysSecondChannel()
        {
            using (Ui ui = new Ui())
            {
                ui.ConnectDali();
                ui.Click("tsm_Channel2");
                ui.ReadAll();
                // After switching to channel 2, ReadAll lists only device 105, and the channel
                // menu shows "通道2".
                Assert.Equal(new[] { "105" }, Names(ui.Tree.Nodes[1]));
                Assert.Equal("通道2", ui.Get<ToolStripMenuItem>("tsm_Channel").Text);
                ui.Click("tsm_Channel1");
                // Channel 1 was never read in this window, so switching back shows no devices.
                Assert.Empty(Names(ui.Tree.Nodes[1]));
            }
        }

        [Fact]
        public void DeviceGridEditsAreStoredAndTheDeviceReadBack()
        {
            using (Ui ui = new Ui())
            {
                ui.ConnectDali();
                ui.ReadAll();
                dev_config nConfig = ui.Config;
                ui.Tree.SelectedNode = ui.Tree.Nodes[1].Nodes[0];
                // Grid row 6 is a combo box, and index 200 is the value stored.
                ui.Edit(6, c => ((ComboBox)c).SelectedIndex = 200);

                Ui.Get<Button>(nConfig, "btn_StoreDevice").PerformClick();
                Ui.Get<Button>(nConfig, "btn_ReadFromDevice").PerformClick();
                ui.WaitIdle();
                // The store sends 04 00 frames of index/value pairs for device 0, then reads it
                // back with 02 00 FF.
                Assert.Contains("1.1.10 property 205: 04 00 40 FE 41 80 42 FF 43 FF", ui.Printed);
                Assert.Contains("1.1.10 property 205: 04 00 2B 55 2A C8 2F 07 2E 04", ui.Printed);
                Assert.Contains("1.1.10 property 205: 04 00 2D FE 2C FE", ui.Printed);
                Assert.Contains("1.1.10 property 205: 02 00 FF", ui.Printed);

                Ui.Get<TextBox>(nConfig, "tb_ReadDev").Text = "2";
                Ui.Get<Button>(nConfig, "btn_FromSpecDevice").PerformClick();
                Ui.Get<TextBox>(nConfig, "tb_ReadDev").Text = "64";
                // 64 is out of the 0 to 63 range, so only a message is shown and no 02 40 frame is
                // sent.
                ui.AnswerMessage();
                Ui.Get<Button>(nConfig, "btn_FromSpecDevice").PerformClick();
                ui.WaitIdle();
                Assert.Contains("1.1.10 property 205: 02 02 FF", ui.Printed);
                Assert.Equal(new[] { "请输入设备地址(0-63)" }, ui.Messages);
            }
        }

        [Fact]
        public void GridButtonsSendLevelSceneAndColourTemperature()
        {
            using (Ui ui = new Ui())
            {
                ui.ConnectDali();
                ui.ReadAll();
                dev_config nConfig = ui.Config;
                ui.Tree.SelectedNode = ui.Tree.Nodes[1].Nodes[1];
                // 4000 K is 1,000,000 / 4000 = 250 mired, which is the FA sent as the last byte of
                // the 07 frame.
                ui.Edit(29, c => c.Text = "4000");
                foreach (int nRow in new[] { 27, 28, 29 })
                {
                    ui.Grid.CurrentCell = ui.Grid.Rows[nRow].Cells[3];
                    // The click handler is private and reads the grid's CurrentCell, so each row
                    // is made current first and null event arguments suffice.
                    Ui.Call(nConfig, "Dgv_paraList_CellClick", ui.Grid, null);
                }
                ui.WaitIdle();
                Assert.Contains("1.1.10 property 205: 14 00 02 00", ui.Printed);
                Assert.Contains("1.1.10 property 205: 05 05 10 00 01", ui.Printed);
                Assert.Contains("1.1.10 property 205: 07 00 02 00 FA", ui.Printed);
            }
        }

        [Fact]
        public void GroupConfigIsStoredToTheGroupAndTheTreeResorts()
        {
            using (Ui ui = new Ui())
            {
                ui.ConnectDali();
                ui.ReadAll();
                dev_config nConfig = ui.Config;
                TreeView nTree = ui.Tree;
                nTree.SelectedNode = nTree.Nodes[2].Nodes[2];
                Assert.Equal("2", ui.Grid.Rows[0].Cells[2].Value);
                Ui.Get<Button>(nConfig, "btn_StoreDevice").PerformClick();
                ui.WaitIdle();
                // A group store starts with 0x82, the ConfigSave case that DaliDecodeTests expects
                // to end with the group-config store code.
                Assert.Contains("1.1.10 property 205: 04 82 2B 01 2A FE 2F 01 2E 00", ui.Printed);

                nTree.SelectedNode = nTree.Nodes[0];
                ui.Edit(1, c => c.Text = "all");
                // The broadcast node's caption is "组播" plus the name; the name is then cleared
                // again.
                Assert.Equal("组播 all", nTree.Nodes[0].Text);
                ui.Edit(1, c => c.Text = "");

                // Re-sorting, then pumping messages, must leave the same order as ReadAll
                // produced.
                Ui.Get<ToolStripMenuItem>(nConfig, "tsm_realign").PerformClick();
                Ui.Pump(500);
                Assert.Equal(new[] { "100", "102" }, Names(ui.Tree.Nodes[1]));
                Assert.Equal(new[] { "101" }, Names(ui.Tree.Nodes[2].Nodes[2]));
            }
        }
    }
}
