/*
 * Checks that a device configuration exported to a JSON file in one main window is restored in a
 * fresh window. The first window reads the DALI line, renames device A0 and exports it through the
 * file dialog. The second window applies that file, then applies a file of a different shape. The
 * export is an array of two objects: the first holds 64 device entries and the second 17 group
 * entries.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace KnxDali.Tests
{
    public class ConfigFileTests
    {
        [Fact]
        public void ExportedConfigurationIsAppliedAfterARestart()
        {
            // A random name, so the test never reads back a file left over from another run.
            string nFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            using (Ui ui = new Ui())
            {
                ui.ConnectDali();
                ui.ReadAll();
                // Selecting the node fills the grid that Edit writes into; row 1 is the name, and
                // it shows in the tree as "[A0] Kitchen".
                ui.Tree.SelectedNode = ui.Tree.Nodes[1].Nodes[0];
                ui.Edit(1, c => c.Text = "Kitchen");
                Assert.Equal("[A0] Kitchen", ui.Tree.Nodes[1].Nodes[0].Text);

                ui.AnswerFile(nFile);
                ui.Click("导出设备配置ToolStripMenuItem");
            }
            // The file is read only after the first window is disposed, so the export has already
            // run.
            JArray nSaved = JArray.Parse(File.ReadAllText(nFile));
            Assert.Equal(2, nSaved.Count);
            Assert.Equal(64, nSaved[0]["nDevice"].Count());
            Assert.Equal(17, nSaved[1]["nGroup"].Count());

            // The content here is a JSON object, not the exported array; applying it must leave
            // the tree exactly as the first file left it.
            string nOther = Path.GetTempFileName();
            File.WriteAllText(nOther, "{ \"devices\": 3 }");
            using (Ui ui = new Ui())
            {
                ui.AnswerFile(nFile);
                ui.Click("tsmi_applyDevCfg");
                // The second window never connects to DALI, so these devices and group member 101
                // can only come from the applied file.
                Assert.Equal(new[] { "[A0] Kitchen", "[A2] " }, ui.Tree.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { "101" }, ui.Tree.Nodes[2].Nodes[2].Nodes.Cast<TreeNode>().Select(n => n.Name));

                ui.AnswerFile(nOther);
                ui.Click("tsmi_applyDevCfg");
                Assert.Equal(new[] { "[A0] Kitchen", "[A2] " }, ui.Tree.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }
    }
}
