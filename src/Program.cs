/*
 * Starts the application. The saved language becomes both the formatting culture and the UI
 * culture of the main thread before the main form is built, so that form loads its resources in
 * that language.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace FalconDemo
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点：以保存的语言启动主窗口
        /// </summary>
        [STAThread]
        static void Main()
        {
            CultureInfo nCulture = new CultureInfo(Properties.Settings.Default.DefaultLanguage);
            Thread.CurrentThread.CurrentCulture = nCulture;
            Thread.CurrentThread.CurrentUICulture = nCulture;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ViewModel.MainForm());
        }
    }
}
