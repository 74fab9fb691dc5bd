/*
 * Code-behind for the IP communication parameter control; the constructor only loads the XAML
 * layout and adds no logic.
 */
using System.Windows;
using System.Windows.Controls;
using System.Net.Sockets;



using FalconDemo.Model;

namespace FalconDemo.View
{
    /// <summary>
    /// Interaction logic for IPCommunicationParameter.xaml
    /// </summary>
    public partial class IPCommunicationParameter : UserControl
    {
        public IPCommunicationParameter()
        {
            InitializeComponent();
        }


    }
}
