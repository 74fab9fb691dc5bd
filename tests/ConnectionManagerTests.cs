/*
 * Drives the connection manager view model through its commands. A fresh model lists one "New
 * connection". Each new-connection command adds an entry with a numbered suffix starting at 0.
 * Delete removes the selected entry, and save persists the list so that a second model loads it.
 * Cancel drops additions that were not saved.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using FalconDemo.ViewModel;
using Knx.Bus.Common.Configuration;
using Xunit;

namespace KnxDali.Tests
{
    public class ConnectionManagerTests
    {
        [Fact]
        public void ConnectionsAreAddedDeletedSavedAndRestored()
        {
            // RunClassConstructor runs a static constructor at most once, so later Ui instances do
            // not repeat this setup.
            RuntimeHelpers.RunClassConstructor(typeof(Ui).TypeHandle);   // saved connections in a folder of the run
            ConnectionManagerViewModel nView = new ConnectionManagerViewModel();
            Assert.Equal(new[] { "New connection" }, nView.ConnectorParameterList.Select(c => c.DisplayName));

            nView.DoNewConnectionCommand.Execute(null);
            nView.DoNewConnectionCommand.Execute(null);
            Assert.Equal(new[] { "New connection", "New connection (0)", "New connection (1)" }, nView.ConnectorParameterList.Select(c => c.DisplayName));
            // A new connection defaults to USB with individual address 15.15.255, and the saved
            // model keeps that address.
            Assert.Equal(ConnectorTypes.Usb, nView.SelectedConnectorType);
            Assert.Equal("15.15.255", nView.IndividualAddress);

            nView.SelectedConnection = nView.ConnectorParameterList[0];
            nView.DoDeleteConnectionCommand.Execute(null);
            nView.DoSaveConnectionCommand.Execute(null);

            // A new model must load the list saved just before: two entries, with the deleted
            // first one missing.
            ConnectionManagerViewModel nFresh = new ConnectionManagerViewModel();
            Assert.Equal(new[] { "New connection (0)", "New connection (1)" }, nFresh.ConnectorParameterList.Select(c => c.DisplayName));
            Assert.Equal("15.15.255", nFresh.IndividualAddress);
            nFresh.DoNewConnectionCommand.Execute(null);
            Assert.Equal(3, nFresh.ConnectorParameterList.Count);
            // Cancel returns to the saved list, so the third entry added just before is gone.
            nFresh.DoCancelConnectionCommand.Execute(null);
            Assert.Equal(new[] { "New connection (0)", "New connection (1)" }, nFresh.ConnectorParameterList.Select(c => c.DisplayName));
        }
    }
}
