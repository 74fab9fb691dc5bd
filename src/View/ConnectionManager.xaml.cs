/*
 * Dialog window for managing connections. The constructor fills the type box with every connector
 * type value and binds a new view model. OK and Cancel set DialogResult to true or false before
 * closing, which the caller reads when the window is shown with ShowDialog.
 */
using System.Windows;
using System.Windows.Controls;

using FalconDemo.ViewModel;
using FalconDemo.Model;

namespace FalconDemo.View
{
    /// <summary>
    /// Interaction logic for ConnectionManager.xaml
    /// </summary>
    public partial class ConnectionManager : Window
    {
        public ConnectionManager()
        {
            InitializeComponent();
            typeBox.ItemsSource = System.Enum.GetValues(typeof(Knx.Bus.Common.Configuration.ConnectorTypes));
            DataContext = new ConnectionManagerViewModel();
        }
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }
        private void connectionName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Refreshes the list so an edited connection name shows in it at once.
            configuredConnectionsList.Items.Refresh();
        }


        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
