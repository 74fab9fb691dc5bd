using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FalconDemo.subform;
using Newtonsoft.Json.Linq;
using Xunit;

namespace KnxDali.Tests
{
    public class ConfigFileTests
    {
        static TreeView Tree(Ui ui)
        {
            return Ui.Get<TreeView>(ui.Get<dev_config>("mformDevConfig"), "tv_ConfigList");
        }

        [Fact]
        public void ExportedConfigurationIsAppliedAfterARestart()
        {
            string nFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            using (Ui ui = new Ui())
            {
                ui.ConnectDali();
                ui.Click("配置读取所有配置ToolStripMenuItem");
                ui.WaitIdle();
                TreeView nTree = Tree(ui);
                nTree.SelectedNode = nTree.Nodes[1].Nodes[0];
                DataGridView nGrid = Ui.Get<DataGridView>(ui.Get<dev_config>("mformDevConfig"), "dgv_paraList");
                nGrid.CurrentCell = nGrid.Rows[1].Cells[2];
                nGrid.BeginEdit(true);
                nGrid.EditingControl.Text = "Kitchen";
                nGrid.EndEdit();
                Assert.Equal("[A0] Kitchen", nTree.Nodes[1].Nodes[0].Text);

                ui.AnswerFile(nFile);
                ui.Click("导出设备配置ToolStripMenuItem");
            }
            JArray nSaved = JArray.Parse(File.ReadAllText(nFile));
            Assert.Equal(2, nSaved.Count);
            Assert.Equal(64, nSaved[0]["nDevice"].Count());
            Assert.Equal(17, nSaved[1]["nGroup"].Count());

            string nOther = Path.GetTempFileName();
            File.WriteAllText(nOther, "{ \"devices\": 3 }");
            using (Ui ui = new Ui())
            {
                ui.AnswerFile(nFile);
                ui.Click("tsmi_applyDevCfg");
                TreeView nTree = Tree(ui);
                Assert.Equal(new[] { "[A0] Kitchen", "[A2] " }, nTree.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { "101" }, nTree.Nodes[2].Nodes[2].Nodes.Cast<TreeNode>().Select(n => n.Name));

                ui.AnswerFile(nOther);
                ui.Click("tsmi_applyDevCfg");
                Assert.Equal(new[] { "[A0] Kitchen", "[A2] " }, Tree(ui).Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }
    }
}
