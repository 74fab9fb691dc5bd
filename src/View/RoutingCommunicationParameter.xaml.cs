/*
 * Code-behind for the routing communication parameter control; the constructor only loads the XAML
 * layout and adds no logic.
 */
using System.Windows;
using System.Windows.Controls;

using FalconDemo.Model;

namespace FalconDemo.View
{
    /// <summary>
    /// Interaction logic for RoutingCommunicationParameter.xaml
    /// </summary>
    public partial class RoutingCommunicationParameter : UserControl
    {
        public RoutingCommunicationParameter()
        {
            InitializeComponent();
        }
    }
}
