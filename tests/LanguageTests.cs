/*
 * Checks language switching. The program started through its real entry point must open in the
 * saved language (German). The Language menu must rewrite every visible text, including those of
 * the tabbed sub-forms, and save the choice to settings. Texts and MenuTexts collect the visible
 * strings recursively, and the tests compare those collections across languages.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FalconDemo;
using FalconDemo.devRes;
using FalconDemo.subform;
using FalconDemo.ViewModel;
using Xunit;

namespace KnxDali.Tests
{
    public class LanguageTests
    {
        /// <summary>the texts a user can see: no caption of a form inside a tab, nothing placed off screen</summary>
        static IEnumerable<string> Texts(Control pControl)
        {
            // An off-screen control is skipped together with all its children.
            if (pControl.Bottom < 0) yield break;
            // A nested form still contributes its children's texts, just not its own caption.
            if (!(pControl is Form) || ((Form)pControl).TopLevel) yield return pControl.Text;
            ToolStrip nStrip = pControl as ToolStrip;
            if (nStrip != null)
            {
                foreach (string t in nStrip.Items.Cast<ToolStripItem>().SelectMany(MenuTexts)) yield return t;
            }
            foreach (Control c in pControl.Controls)
            {
                foreach (string t in Texts(c)) yield return t;
            }
        }

        /// <summary>
        /// Recurses into drop-down items so that submenu texts count too.
        /// </summary>
        static IEnumerable<string> MenuTexts(ToolStripItem pItem)
        {
            yield return pItem.Text;
            ToolStripMenuItem nMenu = pItem as ToolStripMenuItem;
            if (nMenu != null)
            {
                foreach (string t in nMenu.DropDownItems.Cast<ToolStripItem>().SelectMany(MenuTexts)) yield return t;
            }
        }

        /// <summary>a language click, read only once tm_Routinue has ticked after it: the tick puts the channel's text back on the Channel menu</summary>
        static void ClickLanguage(Ui ui, string pItem)
        {
            ui.Click(pItem);
            ui.WaitTick();
        }

        [Fact]
        public void StartOpensTheMainWindowInTheSavedLanguage()
        {
            // The setting is saved before start because the program reads it when it launches.
            FalconDemo.Properties.Settings.Default.DefaultLanguage = "de-DE";
            FalconDemo.Properties.Settings.Default.Save();
            // Application.Run blocks, so the program runs on its own thread, and its forms are
            // read only through Invoke.
            Thread nProgram = new Thread(() => typeof(MultiLanguage).Assembly.EntryPoint.Invoke(null, null));
            nProgram.Start();
            Ui.WaitFor(() => Application.OpenForms.OfType<MainForm>().Any(f => f.Text == "KNX-DALI-Inbetriebnahme"));
            MainForm nForm = Application.OpenForms.OfType<MainForm>().First();
            List<string> nTexts = null;
            nForm.Invoke((MethodInvoker)(() => nTexts = Texts(nForm).ToList()));
            foreach (string t in new[] { "Konfiguration", "DALI", "Abbrechen", "Sprache", "Kanal 1", "Gateway suchen", "Gerät", "Test", "Monitor", "KNX verbinden", "Verbinden" })
            {
                Assert.Contains(t, nTexts);
            }
            // Matched by prefix because the waiting-commands label carries a count after the text.
            Assert.Contains(nTexts, t => t.StartsWith("Wartende Befehle"));
            nForm.Invoke((MethodInvoker)nForm.Close);
            nProgram.Join();
            Ui.Unsubscribe();
            // Restores Chinese as the default so that later tests start in Chinese.
            MultiLanguage.SetDefaultLanguage("zh-CN");
        }

        [Fact]
        public void LanguageMenuChangesEveryTextAndIsSaved()
        {
            using (Ui ui = new Ui())
            {
                // mLangDesc is private, so it is read by reflection. Its keys are the untranslated
                // texts, so none may remain after switching, except "DALI".
                var nKeys = (IDictionary<string, string[]>)typeof(devlang).GetField("mLangDesc", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                dev_config nConfig = ui.Get<dev_config>("mformDevConfig");
                dev_monitor nMonitor = ui.Get<dev_monitor>("mformDevMonitor");
                dev_test nTest = ui.Get<dev_test>("mformDevTest");
                string[] nChinese = Texts(ui.Form).ToArray();

                // The click is followed by a tick before reading, so the channel menu already
                // shows the translated text.
                ClickLanguage(ui, "英语ToolStripMenuItem");
                List<string> nTexts = Texts(ui.Form).ToList();
                foreach (string t in new[] { "Config", "Apply device configuration", "Read all configurations", "Terminate", "Language", "Channel 1",
                    "Scan gateway", "Device", "Test", "Monitor", "Store to device", "Read from device", "Clear", "Send 1" })
                {
                    Assert.Contains(t, nTexts);
                }
                Assert.Equal("Address", Ui.Get<ColumnHeader>(nTest, "ch_Addr").Text);
                Assert.Equal("Re-sort", Ui.Get<ToolStripMenuItem>(nConfig, "tsm_realign").Text);
                Assert.Equal("Message", Ui.Get<ListView>(nMonitor, "lv_DebugOut").Columns[4].Text);
                Assert.DoesNotContain(nTexts, t => t != null && t != "DALI" && nKeys.ContainsKey(t));
                // No English text may equal a Chinese one, except strings that are the same in
                // every language, such as "DALI", "0", "- / -" and the language names.
                Assert.Empty(nTexts.Intersect(nChinese).Except(new[] { null, "", "DALI", "0", "- / -", "English", "中文简体", "Deutsch" }));
                Assert.Equal("en-US", new FalconDemo.Properties.Settings().DefaultLanguage);

                ui.AnswerMessage();
                ui.Click("扫描网关ToolStripMenuItem");
                // Message boxes switch language too.
                Assert.Equal(new[] { "Please connect KNX first" }, ui.Messages);

                ClickLanguage(ui, "germanToolStripMenuItem");
                Assert.Contains("Sprache", Texts(ui.Form));
                // Each choice is written to settings at once, so a new Settings instance already
                // reads it.
                Assert.Equal("de-DE", new FalconDemo.Properties.Settings().DefaultLanguage);

                ClickLanguage(ui, "中文简体ToolStripMenuItem");
                // Switching back must restore exactly the original texts in the original order.
                Assert.Equal(nChinese, Texts(ui.Form).ToArray());
                Assert.Equal("zh-CN", new FalconDemo.Properties.Settings().DefaultLanguage);
            }
        }
    }
}
