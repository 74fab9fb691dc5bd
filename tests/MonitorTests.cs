/*
 * Tests the Monitor tab: raw command boxes, deleting a device address, the scroll toggle, decoding
 * of gateway answers, and the Test tab's light list. Lines reads one column of lv_DebugOut; column
 * 4 holds the message text and column 5 the raw bytes.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using FalconDemo.devRes;
using FalconDemo.knx;
using FalconDemo.subform;
using Xunit;

namespace KnxDali.Tests
{
    public class MonitorTests
    {
        static dev_monitor ShowMonitor(Ui ui)
        {
            // Tab index 2 is the Monitor; pumping messages lets it lay out before it is used.
            ui.Get<TabControl>("tabControl1").SelectedIndex = 2;
            Ui.Pump(100);
            return ui.Get<dev_monitor>("mformDevMonitor");
        }

        static string[] Lines(dev_monitor pMonitor, int pColumn)
        {
            return Ui.Get<ListView>(pMonitor, "lv_DebugOut").Items.Cast<ListViewItem>().Select(i => i.SubItems[pColumn].Text).ToArray();
        }

        [Fact]
        public void SendBoxesSendRawCommandsAndTheAnswersAreListed()
        {
            using (Ui ui = new Ui())
            {
                ui.ConnectDali();
                dev_monitor nMonitor = ShowMonitor(ui);
                Ui.Get<Button>(nMonitor, "btn_Clear").PerformClick();
                Assert.Empty(Lines(nMonitor, 4));
                // The typed bytes are sent behind a 05 prefix to property 205. Column 5 lists them
                // comma-separated, with a trailing comma.
                Ui.Get<TextBox>(nMonitor, "tb_cmd1").Text = "FF 00 00 01";
                Ui.Get<Button>(nMonitor, "btn_SendCmd").PerformClick();
                ui.WaitIdle();
                Assert.Contains("1.1.10 property 205: 05 FF 00 00 01", ui.Printed);
                Assert.Equal(new[] { "发送命令", "操作状态", "命令已接受", "命令发送完成" }, Lines(nMonitor, 4));
                Assert.Equal("05,FF,00,00,01,", Lines(nMonitor, 5)[0]);

                // "ZZ" is not hex, so the box only reports "输入错误".
                Ui.Get<TextBox>(nMonitor, "tb_cmd3").Text = "ZZ 00";
                ui.AnswerMessage();
                Ui.Get<Button>(nMonitor, "btn_SendCmd3").PerformClick();
                Assert.Equal(new[] { "输入错误" }, ui.Messages);
            }
        }

        [Fact]
        public void DeleteDeviceAddressAsksThenSendsItsCommands()
        {
            using (Ui ui = new Ui())
            {
                ui.ConnectDali();
                ui.Click("删除设备地址ToolStripMenuItem");     // DALI menu: leads to the Monitor tab
                Assert.Equal(2, ui.Get<TabControl>("tabControl1").SelectedIndex);
                dev_monitor nMonitor = ui.Get<dev_monitor>("mformDevMonitor");
                Ui.Get<ComboBox>(nMonitor, "cb_RemoveAddr").SelectedIndex = 3;
                // With No, nothing is sent; with Yes, the three frames follow. Both clicks ask the
                // same question.
                ui.AnswerMessage(DialogResult.No);
                Ui.Get<Button>(nMonitor, "btn_delDevAddr").PerformClick();
                ui.AnswerMessage(DialogResult.Yes);
                Ui.Get<Button>(nMonitor, "btn_delDevAddr").PerformClick();
                ui.WaitIdle();
                Assert.Equal(new[] { "确定删除该设备地址？", "确定删除该设备地址？" }, ui.Messages);
                string[] nSent = ui.Printed.Split('\n').Where(l => l.Contains("property 205")).ToArray();
                // Per DALI, A1 is TERMINATE and A3 FF loads 0xFF into the data register. 07 80
                // stores it as the short address of address 3 ((3 << 1) | 1 = 0x07), the index
                // chosen in the combo.
                Assert.Equal(new[] { "05 A1 00 00 01", "05 A3 FF 00 01", "05 07 80 00 01" }, nSent.Select(l => l.Trim().Substring(l.IndexOf(':') + 2)));
            }
        }

        [Fact]
        public void StopScrollingToggles()
        {
            using (Ui ui = new Ui())
            {
                dev_monitor nMonitor = ShowMonitor(ui);
                Ui.Get<Button>(nMonitor, "btn_StopScroll").PerformClick();
                // mScrollList is private, so Ui.Get reads it by reflection.
                Assert.False(Ui.Get<bool>(nMonitor, "mScrollList"));
                Ui.Get<Button>(nMonitor, "btn_StopScroll").PerformClick();
                Assert.True(Ui.Get<bool>(nMonitor, "mScrollList"));
            }
        }

        [Fact]
        public void GatewayAnswersAreDecodedForTheMonitor()
        {
            using (Ui ui = new Ui())
            {
                // On_PropResult is private and static, so it is taken by reflection and called the
                // way answers arrive from the gateway.
                var nAnswer = (Func<byte[], PropReqData, int>)typeof(knxbus).GetField("On_PropResult", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                dev_monitor nMonitor = ShowMonitor(ui);
                Ui.Get<Button>(nMonitor, "btn_Clear").PerformClick();
                PropReqData nOpStatus = new PropReqData { nPropId = 201, nStartIndex = 1, nElementNo = 1 };
                // answers come from the gateway's thread, as dalibus delivers them
                Task nGateway = Task.Run(() =>
                {
                    nAnswer(new byte[] { 0xC1, 0x01, 0x05, 0xF2, 0x09, 0xF2, 0x0F, 0, 0 }, nOpStatus);
                    nAnswer(new byte[] { 0xCD, 0, 0, 0, 0, 0, 0, 0, 0 }, nOpStatus);
                    nAnswer(new byte[] { 0xF0, 0x00, 0x10, 0x00, 0x00, 0x01, 0x13, 0, 0 }, new PropReqData { nPropId = 203, nStartIndex = 1, nElementNo = 1 });
                    nAnswer(null, nOpStatus);
                });
                Ui.WaitFor(() => nGateway.IsCompleted);
                // The expected lines follow in the order the answers were given, and one answer
                // can add several lines.
                Assert.Equal(new[] { "操作状态", "网关忙", "已分配地址：5", "修改地址成功", "未知操作", "操作状态", "发送失败",
                    "DALI总线信息", "DALI总线无电", "DALI总线短路", "网关固件版本：13" }, Lines(nMonitor, 4));
                // The status label keeps the last operation text decoded from the answers.
                Assert.Equal("未知操作", ui.Get<ToolStripLabel>("tsl_Ind").Text);
            }
        }

        [Fact]
        public void TestTabListsTheLightsOfTheChannel()
        {
            using (Ui ui = new Ui())
            {
                ui.ConnectDali();
                ui.ReadAll();
                ListView nLights = Ui.Get<ListView>(ui.Get<dev_test>("mformDevTest"), "lv_Light");
                // Each light shows its address, its group ("-" for none) and a byte in hex; device
                // 1 is in group 2.
                Assert.Equal(new[] { "0 - 00", "1 2 00", "2 - 04" },
                    nLights.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));

                // Channel 2 was never read here, so after the switch the list is empty.
                ui.Click("tsm_Channel2");
                Ui.Pump(500);
                Assert.Empty(nLights.Items);
            }
        }
    }
}
