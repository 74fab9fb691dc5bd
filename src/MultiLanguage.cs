/*
 * Switches the UI language and reapplies a form's localized designer resources. SetDefaultLanguage
 * changes the current thread's UI culture and saves the name, which Main reads at the next start.
 * LoadLanguage then walks the form, its controls and its menu items, applying resources for that
 * culture.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace FalconDemo
{
    /// <summary>
    /// 多语言：保存默认语言，并按当前语言重新加载窗体资源
    /// </summary>
    public static class MultiLanguage
    {
        /// <summary>
        /// 设置并保存默认语言
        /// </summary>
        public static void SetDefaultLanguage(string pLang)
        {
            // Only the UI culture changes here, so number and date formatting keep the culture set
            // at start.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(pLang);
            Properties.Settings.Default.DefaultLanguage = pLang;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// 按当前语言重新加载窗体及其控件、菜单的资源
        /// </summary>
        public static void LoadLanguage(Form pForm, Type pFormType)
        {
            ComponentResourceManager nResources = new ComponentResourceManager(pFormType);
            // "$this" is the resource key of the form itself, so the form's own properties are
            // reapplied before its children.
            nResources.ApplyResources(pForm, "$this");
            Loading(pForm, nResources);
        }

        private static void Loading(Control pControl, ComponentResourceManager pResources)
        {
            foreach (Control nControl in pControl.Controls)
            {
                pResources.ApplyResources(nControl, nControl.Name);
                ToolStrip nStrip = nControl as ToolStrip;
                if (nStrip != null)
                {
                    // Tool strip items are not in the Controls collection, so they are walked
                    // separately. Only ToolStripMenuItem drop-downs are descended further.
                    Loading(nStrip.Items, pResources);
                }
                Loading(nControl, pResources);
            }
        }

        private static void Loading(ToolStripItemCollection pItems, ComponentResourceManager pResources)
        {
            foreach (ToolStripItem nItem in pItems)
            {
                pResources.ApplyResources(nItem, nItem.Name);
                ToolStripMenuItem nMenu = nItem as ToolStripMenuItem;
                if (nMenu != null)
                {
                    Loading(nMenu.DropDownItems, pResources);
                }
            }
        }
    }
}
