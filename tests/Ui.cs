using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FalconDemo.knx;
using FalconDemo.subform;
using FalconDemo.ViewModel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KnxDali.Tests
{
    /// <summary>
    /// Runs MainForm as Program.Main does, on the stand-in line, and answers its modal dialogs.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        public readonly MainForm Form;
        readonly StringWriter mPrinted = new StringWriter();
        readonly TextWriter mConsole = Console.Out;
        /// <summary>
        /// Expected dialogs in the order they will appear. Only the first is ever tried.
        /// </summary>
        readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> mAnswers = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        /// <summary>
        /// A forms timer ticks on the UI thread even inside a modal loop. That lets a dialog opened
        /// by PerformClick be answered while the click is still pending.
        /// </summary>
        readonly System.Windows.Forms.Timer mAnswerTimer = new System.Windows.Forms.Timer { Interval = 50 };
        public readonly List<string> Messages = new List<string>();

        static Ui()
        {
            // settings and saved connections of the runs stay out of the user's own
            string nHome = Path.Combine(Path.GetTempPath(), "knxdali-tests-" + Guid.NewGuid().ToString("N"));
            // Set once per process, before any Ui exists. The new Guid keeps runs apart.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(nHome, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(nHome, "data"));
        }

        public Ui(string pCulture = "zh-CN", string pLineFile = null)
        {
            // Null clears the variable, so a test without a line file does not inherit one.
            Environment.SetEnvironmentVariable("KNX_LINE_FILE", pLineFile);
            // Set before the form is built, so the form sees this culture.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo(pCulture);
            // Synchronized because the gateway thread writes to the console too.
            Console.SetOut(TextWriter.Synchronized(mPrinted));
            mAnswerTimer.Tick += (s, e) => Answer();
            // Started before the form exists, so a dialog it opens while loading can still be
            // answered.
            mAnswerTimer.Start();
            Form = new MainForm();
            Form.Show();
            Pump(300);
        }

        /// <summary>what the stand-in gateways printed (requests written to them)</summary>
        public string Printed { get { return mPrinted.ToString(); } }

        public T Get<T>(string pName) { return Get<T>(Form, pName); }

        public static T Get<T>(object pObject, string pName)
        {
            // Walks up the base types, since GetField finds no private field of a base class. A
            // name found nowhere ends at a NullReferenceException once BaseType gives null.
            for (Type t = pObject.GetType(); ; t = t.BaseType)
            {
                FieldInfo nField = t.GetField(pName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (nField != null) return (T)nField.GetValue(pObject);
            }
        }

        public static object Call(object pObject, string pMethod, params object[] pArgs)
        {
            return pObject.GetType().GetMethod(pMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(pObject, pArgs);
        }

        public void Click(string pName)
        {
            object nItem = Get<object>(pName);
            // Anything that is not a strip item must be a Button.
            if (nItem is ToolStripItem) ((ToolStripItem)nItem).PerformClick(); else ((Button)nItem).PerformClick();
            // Lets the work posted by the click run.
            Pump(50);
        }

        /// <summary>the next message box is answered with pResult; its text lands in Messages</summary>
        public void AnswerMessage(DialogResult pResult = DialogResult.OK)
        {
            Expect(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                // Read before DialogResult is set, since that closes the box.
                Messages.Add(Get<string>(f, "msgbox_text"));
                f.DialogResult = pResult;
            });
        }

        public void AnswerDialog<TForm>(Action<TForm> pAnswer) where TForm : Form
        {
            Expect(f => f is TForm, f => pAnswer((TForm)f));
        }

        /// <summary>the next file dialog is given pFile and confirmed</summary>
        public void AnswerFile(string pFile)
        {
            Expect(f => f.GetType().Name == "DialogForm", f =>
            {
                object nDialog = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                Get<ComboBox>(nDialog, "fileNameComboBox").Text = pFile;
                Get<Button>(nDialog, "openSaveButton").PerformClick();
            });
        }

        void Expect(Func<Form, bool> pMatch, Action<Form> pAnswer)
        {
            mAnswers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(pMatch, pAnswer));
        }

        void Answer()
        {
            // a dialog is answered once its modal loop runs: every other window is disabled then
            List<Form> nOpen = Application.OpenForms.Cast<Form>().Where(f => f.TopLevel && !f.IsDisposed).ToList();
            // Every other window being disabled means the dialog's modal loop is running. Before
            // that, the dialog is left alone.
            Form nDialog = nOpen.FirstOrDefault(f => f != Form && f.Visible && f.Enabled && nOpen.All(o => o == f || !o.Enabled));
            // If the open dialog does not match the head of the queue, nothing is answered, and
            // every later expectation waits behind it.
            if (nDialog != null && mAnswers.Count > 0 && mAnswers[0].Key(nDialog))
            {
                // answered after this tick returns: a nested dialog needs the timer again
                Action<Form> nAct = mAnswers[0].Value;
                // Removed now, before the answer runs, so a later tick cannot match it to the same
                // dialog again.
                mAnswers.RemoveAt(0);
                nDialog.BeginInvoke((Action)(() => nAct(nDialog)));
            }
        }

        public static void Pump(int pMs)
        {
            DateTime nEnd = DateTime.Now.AddMilliseconds(pMs);
            while (DateTime.Now < nEnd)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void WaitFor(Func<bool> pDone, int pMs = 15000)
        {
            DateTime nEnd = DateTime.Now.AddMilliseconds(pMs);
            while (!pDone())
            {
                // The check comes first, so a condition met late still passes. Failing takes pMs,
                // which is 15000 ms by default.
                Assert.True(DateTime.Now < nEnd, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>KNX connect through the connection dialog, then the gateway scan</summary>
        public void ConnectKnx(bool pScan = true)
        {
            // Queued before the click, since the connection dialog is modal.
            AnswerDialog<FalconDemo.Falcon.ConnectMgm>(f => Get<Button>(f, "button1").PerformClick());
            Click("btn_KNXConnect");
            Assert.True(knxbus.KnxBusState);
            if (pScan)
            {
                Click("扫描网关ToolStripMenuItem");
                // The scan counts as done once the list holds two entries.
                WaitFor(() => Get<ComboBox>("cb_DevList").Items.Count == 2);
            }
        }

        /// <summary>KNX connect, scan and DALI connect to the first gateway</summary>
        public void ConnectDali()
        {
            ConnectKnx();
            Click("btn_DaliConnect");
            // "- / -" is shown until DALI is connected.
            WaitFor(() => Get<ToolStripLabel>("tsl_BusInfo").Text != "- / -");
        }

        public dev_config Config { get { return Get<dev_config>("mformDevConfig"); } }

        public TreeView Tree { get { return Get<TreeView>(Config, "tv_ConfigList"); } }

        public DataGridView Grid { get { return Get<DataGridView>(Config, "dgv_paraList"); } }

        public void ReadAll()
        {
            Click("配置读取所有配置ToolStripMenuItem");
            WaitIdle();
        }

        /// <summary>edits the value of a grid row as a user does, through its editing control</summary>
        public void Edit(int pRow, Action<Control> pEdit)
        {
            // Column 2 holds the value.
            Grid.CurrentCell = Grid.Rows[pRow].Cells[2];
            Grid.BeginEdit(true);
            pEdit(Grid.EditingControl);
            // EndEdit commits the value as leaving the cell would.
            Grid.EndEdit();
        }

        /// <summary>waits until the gateway thread has done every request (it takes Idle, which sends nothing, only after them), then for tm_Routinue to show them</summary>
        public void WaitIdle()
        {
            dalibus.dali_cmd_request(FalconDemo.devRes.DaliCmdType.Idle, null);
            WaitFor(() => dalibus.WaitCmdNum == 0);
            WaitTick();
        }

        /// <summary>waits for the next tick of tm_Routinue, which brings the gateway's results and the language onto the form</summary>
        public void WaitTick()
        {
            bool nTicked = false;
            EventHandler nTick = (s, e) => nTicked = true;
            System.Windows.Forms.Timer nTimer = Get<System.Windows.Forms.Timer>("tm_Routinue");
            // Hooked only now, so a tick that already passed does not count.
            nTimer.Tick += nTick;
            WaitFor(() => nTicked);
            // Unhooked so handlers do not pile up on the timer.
            nTimer.Tick -= nTick;
        }

        /// <summary>a closed MainForm no longer hears the bus (the program has only one)</summary>
        public static void Unsubscribe()
        {
            foreach (string nEvent in new[] { "On_Broadcast", "On_PropResult" })
            {
                // Setting the field to null drops every handler, not only this form's.
                typeof(knxbus).GetField(nEvent, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            }
        }

        public void Dispose()
        {
            // Pending requests are finished before the disconnect.
            if (dalibus.DaliBusState) WaitIdle();
            dalibus.dali_disconnect();
            knxbus.knx_Disconnect();
            // Handlers are dropped before the form closes, so no answer reaches a closed form.
            Unsubscribe();
            mAnswerTimer.Dispose();
            Form.Close();
            Form.Dispose();
            Console.SetOut(mConsole);
            // Later tests start without a line file.
            Environment.SetEnvironmentVariable("KNX_LINE_FILE", null);
        }
    }
}
