/*
 * Tests KNX connection through the ConnectMgm dialog, the message shown when the line file lists
 * no USB interface, gateway scanning, and scanning before KNX is connected. A Ui can be given a
 * JSON line file whose "usb" and "gateways" arrays describe the interfaces on the line.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FalconDemo.Falcon;
using FalconDemo.knx;
using Xunit;

namespace KnxDali.Tests
{
    public class KnxTests
    {
        [Fact]
        public void KnxButtonConnectsThroughTheDialogAndDisconnects()
        {
            using (Ui ui = new Ui())
            {
                string nListed = null;
                // The dialog handler records the listed USB interface, then presses button1 to
                // connect.
                ui.AnswerDialog<ConnectMgm>(f =>
                {
                    nListed = Ui.Get<ComboBox>(f, "cb_usb_list").Text;
                    Ui.Get<Button>(f, "button1").PerformClick();
                });
                ui.Click("btn_KNXConnect");
                Assert.Equal("1.1.255 KNX USB Interface (stand-in)", nListed);
                Assert.True(knxbus.KnxBusState);
                // The caption changes after the click returns, so the test polls for "断开KNX" and
                // then "连接KNX".
                Ui.WaitFor(() => ui.Get<ToolStripButton>("btn_KNXConnect").Text == "断开KNX");

                ui.Click("btn_KNXConnect");
                Assert.False(knxbus.KnxBusState);
                Ui.WaitFor(() => ui.Get<ToolStripButton>("btn_KNXConnect").Text == "连接KNX");
            }
        }

        [Fact]
        public void NoUsbInterfaceOnTheLineIsReported()
        {
            string nLine = Path.GetTempFileName();
            // Empty arrays mean there is no interface to connect to.
            File.WriteAllText(nLine, "{ \"usb\": [], \"gateways\": [] }");
            using (Ui ui = new Ui(pLineFile: nLine))
            {
                // Three answers in order: press connect, acknowledge "未找到USB接口", then close the
                // dialog when it reappears.
                ui.AnswerDialog<ConnectMgm>(f => Ui.Get<Button>(f, "button1").PerformClick());
                ui.AnswerMessage();
                ui.AnswerDialog<ConnectMgm>(f => f.Close());
                ui.Click("btn_KNXConnect");
                Assert.Equal(new[] { "未找到USB接口" }, ui.Messages);
                Assert.False(knxbus.KnxBusState);
            }
        }

        [Fact]
        public void ScanGatewayListsEveryGatewayOnTheLine()
        {
            using (Ui ui = new Ui())
            {
                ui.ConnectKnx(false);
                ui.Click("扫描网关ToolStripMenuItem");
                ComboBox nGateways = ui.Get<ComboBox>("cb_DevList");
                // The scan fills cb_DevList asynchronously with every gateway on the line and
                // selects the first.
                Ui.WaitFor(() => nGateways.Items.Count == 2);
                Assert.Equal(new[] { "1.1.10", "1.1.11" }, nGateways.Items.Cast<string>());
                Assert.Equal("1.1.10", nGateways.Text);
            }
        }

        [Fact]
        public void ScanWithoutKnxAsksToConnect()
        {
            using (Ui ui = new Ui())
            {
                // Without KNX, the scan only shows "请先连接KNX".
                ui.AnswerMessage();
                ui.Click("扫描网关ToolStripMenuItem");
                Assert.Equal(new[] { "请先连接KNX" }, ui.Messages);
            }
        }
    }
}
