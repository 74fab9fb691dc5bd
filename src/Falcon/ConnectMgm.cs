/*
 * Dialog that lists the USB interfaces found by UsbDeviceEnumerator and hands the chosen one back
 * to its caller. When the form loads, usb_device_list rebuilds _usbDevices and copies each display
 * name into the drop-down in the same order, so a combo index is also an index into _usbDevices.
 * Pressing Select stores the matching entry in the public _selectedConnectorParameter, sets
 * DialogResult to OK and closes the form. The caller reads that field after the dialog returns OK.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Knx.Bus.Common.Configuration;
using FalconDemo.devRes;
using Knx.Falcon.Sdk;
using FalconDemo.Model;
using FalconDemo.knx;

namespace FalconDemo.Falcon
{
    public class ConnectMgm : Form
    {
        public DemoParameter _selectedConnectorParameter;
        private ObservableCollection<DemoParameter> _connectorParameterList;
        private ObservableCollection<DemoParameter> _usbDevices;
        private ObservableCollection<DemoParameter> _routingConnectorParameters;
        private ObservableCollection<DemoParameter> _tunnelingConnectorParameters;

        private IContainer components = null;
        private ComboBox cb_usb_list;
        private Button button1;

        public ConnectMgm()
        {
            InitializeComponent();
        }

        private void ConnectMgm_Load(object sender, EventArgs e)
        {    
            usb_device_list();
        }

        #region USB Device Interface
        private void InitializeUsbDevices()
        {
            _usbDevices = new ObservableCollection<DemoParameter>(); 
            foreach (UsbConnectorParameters parameters in UsbDeviceEnumerator.GetAvailableInterfaces())
            {
                // The display text is the preferred address followed by the interface name,
                // separated by one space.
                _usbDevices.Add(new DemoParameter(parameters,
                    string.Format("{0} {1}", parameters.PreferredAddressToOpen, parameters.Name)));
            }
        }
        #endregion USB Device Interface

        #region Usb devices list event
        private void button1_Click(object sender, EventArgs e)
        {
            // With no interfaces found, the user gets a localized message and the dialog stays
            // open with no result set.
            if (cb_usb_list.Items.Count < 1)
            {
                string lMsg = devlang.GetLangDesc("message_usb_not_find");
                MessageBox.Show(lMsg);
                return;
            }
            // This relies on the combo items and _usbDevices sharing one order. SelectedIndex is
            // at least 0 here because usb_device_list selects the first item whenever the list is
            // non-empty, and the DropDownList style gives the user no empty choice.
            _selectedConnectorParameter = _usbDevices[cb_usb_list.SelectedIndex];
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion Usb devices list event

        #region private methods
        private void usb_device_list()
        {
            InitializeUsbDevices();
            // The list is cleared first so a reload leaves no stale names whose positions no
            // longer match the rebuilt _usbDevices.
            cb_usb_list.Items.Clear();
            for (int i = 0; i < _usbDevices.Count; i++)
            {
                cb_usb_list.Items.Add(_usbDevices[i].DisplayName);
            }
            if (cb_usb_list.Items.Count > 0)
            {
                cb_usb_list.SelectedIndex = 0;
            }
        }
        #endregion private methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cb_usb_list = new ComboBox();
            this.button1 = new Button();
            this.SuspendLayout();
            // 
            // cb_usb_list
            // 
            this.cb_usb_list.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_usb_list.FlatStyle = FlatStyle.Flat;
            this.cb_usb_list.FormattingEnabled = true;
            this.cb_usb_list.Location = new Point(21, 12);
            this.cb_usb_list.Name = "cb_usb_list";
            this.cb_usb_list.Size = new Size(219, 20);
            this.cb_usb_list.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Location = new Point(256, 9);
            this.button1.Name = "button1";
            this.button1.Size = new Size(84, 25);
            this.button1.TabIndex = 1;
            this.button1.Text = "Select";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // ConnectMgm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(350, 49);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.cb_usb_list);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ConnectMgm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "DALI Bus Connection Manager";
            this.Load += new EventHandler(this.ConnectMgm_Load);
            this.ResumeLayout(false);
        }
    }
}
