/*
 * Code-behind for the USB communication parameter control; the constructor only loads its XAML
 * layout, nothing more.
 */
using System.Windows;
using System.Windows.Controls;

using FalconDemo.Model;

namespace FalconDemo.View
{
    /// <summary>
    /// Interaction logic for USBCommunicationParameter.xaml
    /// </summary>
    public partial class USBCommunicationParameter : UserControl
    {
        public USBCommunicationParameter()
        {
            InitializeComponent();
        }
    }
}
