/*
 * Backs a connection-editing screen that keeps a list of KNX bus connection settings (USB, IP
 * routing and IP tunneling) and lets a user add, delete, retype, edit, save or cancel them. The
 * list is read lazily from the configured connections and written back only by the save command.
 * Cancel reloads it from that store. Choosing an entry sets the selection, which pushes that
 * entry's values into flat bindable properties such as port, address and NAT. Those properties'
 * setters write back to both the matching list entry and the selection. Changing an entry's type
 * swaps in the first USB device, router or tunneling server found by device enumeration or network
 * discovery, or a default when none is found. A small delegate-based command type wires the
 * buttons to the action methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using FalconDemo.Model;
using Knx.Bus.Common;
using Knx.Bus.Common.Configuration;
using Knx.Bus.Common.KnxIp;
using Knx.Falcon.Sdk;
using System.Collections.ObjectModel;

namespace FalconDemo.ViewModel
{
    /// <summary>
    /// View model that exposes the connection list, the current selection and per-type fields, and
    /// raises PropertyChanged so bindings refresh after each edit.
    /// </summary>
    public class ConnectionManagerViewModel : ViewModelBase
    {
        #region Fields
        /// <summary>
        /// Backing field shared by SelectedConnection and SelectedConnectionChange; every per-field
        /// property reads and writes through it.
        /// </summary>
        private DemoParameter _selectedConnectorParameter;

        /// <summary>
        /// Null until the ConnectorParameterList getter first loads it from the configured
        /// connections.
        /// </summary>
        private ObservableCollection<DemoParameter> _connectorParameterList;

        /// <summary>
        /// Rebuilt on every read of UsbDevices, so it reflects the devices attached at that moment.
        /// </summary>
        private ObservableCollection<DemoParameter> _usbDevices;
        private ObservableCollection<DemoParameter> _routingConnectorParameters;
        private ObservableCollection<DemoParameter> _tunnelingConnectorParameters;

        /// <summary>
        /// Result of the last network discovery; null means discovery has not run yet, which makes
        /// the routing and tunneling getters start one.
        /// </summary>
        private DiscoveryResult[] _discoveryResult;

        /// <summary>
        /// Command objects are created on first access and cached, so a binding gets the same
        /// instance on every read.
        /// </summary>
        private DelegateCommand _newConnectionCommand;
        private DelegateCommand _deleteConnectionCommand;

        private DelegateCommand _saveCommand;
        private DelegateCommand _cancelCommand;
        private DelegateCommand _rescanCommand;
        #endregion


        /// <summary>
        /// Ensures the list has at least one entry and selects the first one, which also fills the
        /// per-field properties through UpdateValues.
        /// </summary>
        public ConnectionManagerViewModel()
        {
            if (ConfiguredConnections.GetConfiguredConnections().Count == 0)
            {
                var pars = new KnxIpRoutingConnectorParameters("224.0.23.12", new IndividualAddress("0.0.1"), null) { Name = "New connection" };
                var parameter = new DemoParameter(pars, "New connection");
                ConnectorParameterList.Add(parameter);
            }
            SelectedConnection = ConnectorParameterList.First();
        }

        #region Commands

        public ICommand DoNewConnectionCommand
        {
            get
            {
                if (_newConnectionCommand == null)
                {
                    _newConnectionCommand = new DelegateCommand(NewConnectionExecuted);
                }
                return _newConnectionCommand;
            }
        }

        public ICommand DoRescanCommand
        {
            get
            {
                if (_rescanCommand == null)
                {
                    _rescanCommand = new DelegateCommand(RescanExecuted);
                }
                return _rescanCommand;
            }
        }

        public ICommand DoSaveConnectionCommand
        {
            get
            {
                if (_saveCommand == null)
                {
                    _saveCommand = new DelegateCommand(SaveConnectionExecuted);
                }
                return _saveCommand;
            }
        }

        public ICommand DoCancelConnectionCommand
        {
            get
            {
                if (_cancelCommand == null)
                {
                    _cancelCommand = new DelegateCommand(CancelConnectionExecuted);
                }
                return _cancelCommand;
            }
        }

        public ICommand DoDeleteConnectionCommand
        {
            get
            {

                if (_deleteConnectionCommand == null)
                {
                    _deleteConnectionCommand = new DelegateCommand(DeleteConnectionExecuted);
                }
                return _deleteConnectionCommand;
            }
        }

        #endregion

        #region Command Source

        /// <summary>
        /// Persists the whole in-memory list; until this runs, additions, deletions and edits exist
        /// only in this view model.
        /// </summary>
        public void SaveConnectionExecuted()
        {
            if (ConnectorParameterList != null) ConfiguredConnections.SetConfiguredConnections(ConnectorParameterList);
        }

        /// <summary>
        /// Discards unsaved edits by emptying the collection that bound controls currently show,
        /// then reloading from the configured connections.
        /// </summary>
        public void CancelConnectionExecuted()
        {
            ConnectorParameterList.Clear();
            ConnectorParameterList = ConfiguredConnections.GetConfiguredConnections();
            // Raised again after the setter already raised it; SelectedConnection is not reset
            // here and may still point to an entry from the discarded list.
            OnPropertyChanged("ConnectorParameterList");
        }

        /// <summary>
        /// Forces a fresh discovery even if one was cached, then assigns through the setters so
        /// bound lists are notified.
        /// </summary>
        public void RescanExecuted()
        {
            Discover();
            TunnelingConnectorParameters = Discovery.GetTunnelingParameters(_discoveryResult);
            RoutingConnectorParameters = Discovery.GetRoutingParameters(_discoveryResult);
        }

        /// <summary>
        /// Adds a USB entry with default device info, preferred address 15.15.255 and device index
        /// 0, and selects it; it is not stored until SaveConnectionExecuted runs.
        /// </summary>
        public void NewConnectionExecuted()
        {
            var connectorParameters = new UsbConnectorParameters(default(KnxUsbDeviceInfo))
                {
                    Name = SearchUniqueName(),
                    PreferredAddressToOpen = "15.15.255",
                    DeviceIndex = 0
                };
            var demoParm = new DemoParameter(connectorParameters, connectorParameters.Name);
            ConnectorParameterList.Add(demoParm);
            SelectedConnection = demoParm;
        }

        /// <summary>
        /// Checks names only against the stored configuration, not unsaved list entries. With "New
        /// connection" and "New connection (0)" already stored, it tries "New connection (0)", then
        /// returns "New connection (1)".
        /// </summary>
        private string SearchUniqueName()
        {
            const string baseName = "New connection";
            var name = baseName;
            var found = 0;
            while (ConfiguredConnections.GetSpecifiedConnection(name) != null)
            {
                name = string.Format("{0} ({1})", baseName, found);
                found++;
            }
            return name;
        }

        /// <summary>
        /// Removes only from the in-memory list; SelectedConnection keeps referring to the removed
        /// entry until another one is chosen.
        /// </summary>
        public void DeleteConnectionExecuted()
        {
            if (SelectedConnection != null)
            {
                ConnectorParameterList.Remove(SelectedConnection);
            }
        }

        #endregion

        #region Properties

        #region General

        /// <summary>
        /// Getter has a side effect: when DisplayName is empty it copies Name into DisplayName, so
        /// later reads return the stored display name.
        /// </summary>
        public string ConnectionName
        {
            get
            {
                if (SelectedConnection != null)
                {
                    if (!string.IsNullOrEmpty(SelectedConnection.DisplayName))
                        return SelectedConnection.DisplayName;
                    else
                        SelectedConnection.DisplayName = SelectedConnection.Name;
                    return SelectedConnection.Name;
                }
                return "";
            }
            set
            {
                if (SelectedConnection != null)
                {
                    // Reading the property loads the list from configuration when the field is
                    // still null, so the lookup below has a collection to search.
                    if (_connectorParameterList == null)
                    {
                        _connectorParameterList = ConnectorParameterList;
                    }
                    // The list entry is found through Equals against the selection; if none
                    // matches, only the selection is renamed.
                    var usbParameter = _connectorParameterList.FirstOrDefault(p => p.Equals(SelectedConnection));
                    if (usbParameter != null)
                    {
                        usbParameter.DisplayName = value;
                        // Reassigning the same collection raises ConnectorParameterList change
                        // notification so list controls redraw the new name.
                        ConnectorParameterList = _connectorParameterList;
                    }
                    // duplicated assignment to ensure binding
                    SelectedConnection.DisplayName = value;
                    OnPropertyChanged("ConnectionName");
                }
            }
        }

        /// <summary>
        /// Only USB entries carry an individual address; other types show an empty string.
        /// </summary>
        public string IndividualAddress
        {
            get
            {
                if (SelectedConnection != null && SelectedConnection.Parameter is UsbConnectorParameters)
                    return ((UsbConnectorParameters)SelectedConnection.Parameter).PreferredAddressToOpen.ToString();
                else
                    return "";
            }
            set
            {
                if (SelectedConnection != null && SelectedConnection.Parameter is UsbConnectorParameters)
                    ((UsbConnectorParameters)SelectedConnection.Parameter).PreferredAddressToOpen = new IndividualAddress(value);
                OnPropertyChanged("IndividualAddress");
            }
        }

        /// <summary>
        /// The NAT flag is read only for tunneling entries; any other type reports false.
        /// </summary>
        public bool UseNat
        {
            get
            {
                if (SelectedConnection != null && SelectedConnection.Parameter is KnxIpTunnelingConnectorParameters)
                    return ((KnxIpTunnelingConnectorParameters)SelectedConnection.Parameter).UseNat;
                else
                    return false;
            }
            set
            {
                if (SelectedConnection != null)
                {
                    // Both the matching list entry and the selection are cast to tunneling
                    // parameters before the flag is written.
                    var knxParameter = _connectorParameterList.FirstOrDefault(p => p.Equals(SelectedConnection));
                    if (knxParameter != null)
                    {
                        ((KnxIpTunnelingConnectorParameters)knxParameter.Parameter).UseNat = value;
                        ConnectorParameterList = _connectorParameterList;
                    }
                    ((KnxIpTunnelingConnectorParameters)SelectedConnection.Parameter).UseNat = value;
                    OnPropertyChanged("UseNat");
                }
            }
        }

        public string MulticastAddress
        {
            get
            {
                if (SelectedConnection != null && SelectedConnection.Parameter is KnxIpRoutingConnectorParameters)
                    return ((KnxIpRoutingConnectorParameters)SelectedConnection.Parameter).MulticastAddress;
                else
                    return "224.0.23.12";
            }
            set
            {
                if (SelectedConnection != null)
                {
                    var knxParameter = _connectorParameterList.FirstOrDefault(p => p.Equals(SelectedConnection));
                    if (knxParameter != null)
                    {
                        ((KnxIpRoutingConnectorParameters)knxParameter.Parameter).MulticastAddress = value;
                        ConnectorParameterList = _connectorParameterList;
                    }
                    ((KnxIpRoutingConnectorParameters)SelectedConnection.Parameter).MulticastAddress = value;
                    OnPropertyChanged("MulticastAddress");
                }
            }
        }

        /// <summary>
        /// Formatted with the invariant culture so the port text does not depend on the user's
        /// locale, e.g. 3671 stays "3671".
        /// </summary>
        public string Port
        {
            get
            {

                if (SelectedConnection != null)
                {
                    if (SelectedConnection.Parameter is KnxIpRoutingConnectorParameters)
                        return ((KnxIpRoutingConnectorParameters)SelectedConnection.Parameter).IpPort.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    else if (SelectedConnection.Parameter is KnxIpTunnelingConnectorParameters)
                        return ((KnxIpTunnelingConnectorParameters)SelectedConnection.Parameter).IpPort.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                return "";
            }
            set
            {
                // Nothing is written unless a list entry equals the selection. Convert.ToUInt16
                // throws for text that is not a number or is above 65535, e.g. "70000".
                var parameter = _connectorParameterList.FirstOrDefault(p => p.Equals(SelectedConnection));
                if (parameter != null)
                {
                    if (parameter.Parameter is KnxIpTunnelingConnectorParameters)
                    {
                        ((KnxIpTunnelingConnectorParameters)parameter.Parameter).IpPort = Convert.ToUInt16(value);
                        ((KnxIpTunnelingConnectorParameters)SelectedConnection.Parameter).IpPort = Convert.ToUInt16(value);
                    }
                    if (parameter.Parameter is KnxIpRoutingConnectorParameters)
                    {
                        ((KnxIpRoutingConnectorParameters)parameter.Parameter).IpPort = Convert.ToUInt16(value);
                        ((KnxIpRoutingConnectorParameters)SelectedConnection.Parameter).IpPort = Convert.ToUInt16(value);
                    }
                    ConnectorParameterList = _connectorParameterList;
                    OnPropertyChanged("Port");
                }
            }
        }

        /// <summary>
        /// Shows HostAddress for tunneling entries, while UpdateValues writes the IpAddress value
        /// back through the setter.
        /// </summary>
        public string IpAddress
        {
            get
            {
                if (SelectedConnection != null && SelectedConnection.Parameter is KnxIpTunnelingConnectorParameters)
                    return ((KnxIpTunnelingConnectorParameters)SelectedConnection.Parameter).HostAddress;
                else
                    return "";
            }
            set
            {
                if (SelectedConnection != null)
                {
                    var knxParameter = _connectorParameterList.FirstOrDefault(p => p.Equals(SelectedConnection));
                    if (knxParameter != null)
                    {
                        ((KnxIpTunnelingConnectorParameters)knxParameter.Parameter).HostAddress = value;
                        ConnectorParameterList = _connectorParameterList;
                    }
                    ((KnxIpTunnelingConnectorParameters)SelectedConnection.Parameter).HostAddress = value;
                    OnPropertyChanged("IpAddress");
                }
            }
        }

        /// <summary>
        /// The MAC address is kept on the DemoParameter wrapper rather than on the connector
        /// parameters, so it is not cast by type.
        /// </summary>
        public string MacAddress
        {
            get
            {
                if (SelectedConnection != null)
                {
                    return SelectedConnection.MacAddress;
                }
                return "";
            }
            set
            {
                if (SelectedConnection != null)
                {
                    SelectedConnection.MacAddress = value;
                    OnPropertyChanged("MacAddress");
                }
            }
        }

        /// <summary>
        /// Returns default(ConnectorTypes) when nothing is selected; the setter does nothing then.
        /// </summary>
        public ConnectorTypes SelectedConnectorType
        {
            get
            {
                if (SelectedConnection != null)
                {
                    return SelectedConnection.Type;
                }
                return default(ConnectorTypes);
            }
            set
            {
                if (SelectedConnection != null)
                {
                    ChangeSelectedConnection(value);
                    OnPropertyChanged("SelectedConnectorType");
                }
            }
        }

        /// <summary>
        /// Retypes the selection by replacing its list entry. The new entry keeps the old display
        /// name but takes all other settings from a template, and it moves to the end of the list.
        /// </summary>
        private void ChangeSelectedConnection(ConnectorTypes value)
        {
            if (SelectedConnection.Type != value)
            {
                // Looks up the entry that equals the selection; without a match nothing is
                // replaced.
                var parameter = ConnectorParameterList.FirstOrDefault(p => p.Equals(SelectedConnection));
                if (parameter != null)
                {
                    ConnectorParameters newConnectorParameters = null;
                    switch (value)
                    {
                        case ConnectorTypes.Usb:
                            // Reading UsbDevices enumerates attached devices again; the first one
                            // found becomes the template.
                            if (UsbDevices != null && UsbDevices.Count > 0)
                            {
                                newConnectorParameters = UsbDevices.First().Parameter;
                            }
                            else
                            {
                                newConnectorParameters = new UsbConnectorParameters();
                            }
                            break;
                        case ConnectorTypes.Router:
                            // Reading RoutingConnectorParameters runs network discovery with a
                            // wait cursor if none has been done yet.
                            if (RoutingConnectorParameters != null && RoutingConnectorParameters.Count > 0)
                            {
                                newConnectorParameters = RoutingConnectorParameters.First().Parameter;
                            }
                            else
                            {
                                newConnectorParameters = new KnxIpRoutingConnectorParameters("224.0.23.12",
                                                                                              new IndividualAddress("0.0.1"), null);
                            }
                            break;
                        case ConnectorTypes.Client:
                            if (TunnelingConnectorParameters != null && TunnelingConnectorParameters.Count > 0)
                            {
                                newConnectorParameters = TunnelingConnectorParameters.First().Parameter;
                            }
                            else
                            {
                                newConnectorParameters = new KnxIpTunnelingConnectorParameters("0.0.0.0", 0, true);
                            }
                            break;
                    }
                    if (newConnectorParameters != null)
                    {
                        // The template's parameter object is wrapped directly, so the new entry
                        // shares it with the discovered or enumerated collection it came from.
                        var demoParameter = new DemoParameter(newConnectorParameters, parameter.DisplayName);
                        ConnectorParameterList.Remove(parameter);
                        ConnectorParameterList.Add(demoParameter);
                        // Setting the selection reruns UpdateValues so the fields show the new
                        // type's values.
                        SelectedConnection = demoParameter;
                    }
                }
            }
        }

        /// <summary>
        /// Lazily loaded from the configured connections on first read; the setter replaces the
        /// field and notifies, and other setters use it to notify after in-place edits.
        /// </summary>
        public ObservableCollection<DemoParameter> ConnectorParameterList
        {
            get
            {
                if (_connectorParameterList == null)
                {
                    _connectorParameterList = ConfiguredConnections.GetConfiguredConnections();
                }
                return _connectorParameterList;
            }
            set
            {
                _connectorParameterList = value;
                OnPropertyChanged("ConnectorParameterList");
            }
        }

        #endregion

        /// <summary>
        /// Every read rebuilds the list from the USB enumerator, so the setter's value is
        /// overwritten on the next get.
        /// </summary>
        public ObservableCollection<DemoParameter> UsbDevices
        {
            get
            {
                InitializeUsbDevices();
                return _usbDevices;
            }
            set
            {
                _usbDevices = value;
                OnPropertyChanged("UsbDevices");
            }
        }

        /// <summary>
        /// Discovery runs at most once here, but each read rebuilds the tunneling list from the
        /// cached result, so a value given to the setter does not survive the next get.
        /// </summary>
        public ObservableCollection<DemoParameter> TunnelingConnectorParameters
        {
            get
            {
                if (_discoveryResult == null)
                    Discover();

                _tunnelingConnectorParameters = Discovery.GetTunnelingParameters(_discoveryResult);
                return _tunnelingConnectorParameters;
            }
            set
            {
                _tunnelingConnectorParameters = value;
                OnPropertyChanged("TunnelingConnectorParameters");
            }
        }

        /// <summary>
        /// The wait cursor is cleared in finally so it is removed even when discovery throws; on
        /// failure the exception propagates and the previous cached result stays.
        /// </summary>
        private void Discover()
        {
            try
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                _discoveryResult = Discovery.Discover();
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Same lazy discovery and rebuild-on-read behavior as TunnelingConnectorParameters,
        /// filtered to routing parameters.
        /// </summary>
        public ObservableCollection<DemoParameter> RoutingConnectorParameters
        {
            get
            {
                if (_discoveryResult == null)
                    Discover();

                _routingConnectorParameters = Discovery.GetRoutingParameters(_discoveryResult);
                return _routingConnectorParameters;
            }
            set
            {
                _routingConnectorParameters = value;
                OnPropertyChanged("RoutingConnectorParameters");
            }
        }

        /// <summary>
        /// Each device is labelled "&lt;preferred address&gt; &lt;name&gt;" for display in the
        /// device list.
        /// </summary>
        private void InitializeUsbDevices()
        {
            _usbDevices = new ObservableCollection<DemoParameter>();

            var pars = UsbDeviceEnumerator.GetAvailableInterfaces(null);

            // The foreach casts each enumerated element to UsbConnectorParameters.
            foreach (UsbConnectorParameters par in pars)
            {
                _usbDevices.Add(new DemoParameter(par, String.Format("{0} {1}", par.PreferredAddressToOpen, par.Name)));
            }
        }

        /// <summary>
        /// Assigning a selection first copies its values into the per-field properties through
        /// UpdateValues, then notifies the selection binding.
        /// </summary>
        public DemoParameter SelectedConnection
        {
            get
            {
                return _selectedConnectorParameter;
            }
            set
            {
                _selectedConnectorParameter = value;
                UpdateValues();
                OnPropertyChanged("SelectedConnection");
            }
        }

        /// <summary>
        /// Swaps a different object into the selected entry's place before selecting it. With list
        /// [A, B], A selected and C assigned, the list becomes [C, B] and C is selected; if either
        /// side is null or they are equal, nothing is replaced.
        /// </summary>
        public DemoParameter SelectedConnectionChange
        {
            get
            {
                return _selectedConnectorParameter;
            }
            set
            {
                if (_selectedConnectorParameter != null && value != null && !_selectedConnectorParameter.Equals(value))
                {
                    for (int i = 0; i < ConnectorParameterList.Count; i++)
                    {
                        if (ConnectorParameterList[i].Equals(_selectedConnectorParameter))
                        {
                            ConnectorParameterList[i] = value;
                        }
                    }
                }
                SelectedConnection = value;
                OnPropertyChanged("SelectedConnectionChange");
            }
        }

        /// <summary>
        /// Pushes the selection's values through the property setters so each field raises its
        /// change notification. The branch comes from the wrapper's type, and the parameter object
        /// must also be of the matching class or nothing is written.
        /// </summary>
        private void UpdateValues()
        {
            switch (SelectedConnectorType)
            {
                case ConnectorTypes.Usb:
                    var usb = SelectedConnection.Parameter as UsbConnectorParameters;
                    if (usb != null)
                    {
                        UpdateConnectionName(usb);
                        // When usb.Type equals the current type, ChangeSelectedConnection does
                        // nothing, so this only raises the SelectedConnectorType notification.
                        SelectedConnectorType = usb.Type;
                        IndividualAddress = usb.PreferredAddressToOpen.ToString();
                    }
                    break;
                case ConnectorTypes.Router:
                    var knxRouting = SelectedConnection.Parameter as KnxIpRoutingConnectorParameters;
                    if (knxRouting != null)
                    {
                        UpdateConnectionName(knxRouting);
                        SelectedConnectorType = knxRouting.Type;
                        // Writing the port back goes through the Port setter, which parses it
                        // again with Convert.ToUInt16 and updates both the list entry and the
                        // selection.
                        Port = knxRouting.IpPort.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        MulticastAddress = knxRouting.MulticastAddress;
                    }
                    break;
                case ConnectorTypes.Client:
                    var knxTunneling = SelectedConnection.Parameter as KnxIpTunnelingConnectorParameters;
                    if (knxTunneling != null)
                    {
                        UpdateConnectionName(knxTunneling);
                        SelectedConnectorType = knxTunneling.Type;
                        Port = knxTunneling.IpPort.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        IpAddress = knxTunneling.IpAddress.ToString();
                        UseNat = knxTunneling.UseNat;
                        MacAddress = SelectedConnection.MacAddress;
                    }
                    break;
            }
        }

        /// <summary>
        /// Prefers the wrapper's display name and falls back to the connector's own Name; either
        /// way the ConnectionName setter stores it and notifies.
        /// </summary>
        private void UpdateConnectionName(ConnectorParameters selectedConnection)
        {
            if (!string.IsNullOrEmpty(SelectedConnection.DisplayName))
                ConnectionName = SelectedConnection.DisplayName;
            else
                ConnectionName = selectedConnection.Name;
        }



        #endregion
    }

    /// <summary>
    /// ICommand that runs a parameterless Action. The object-typed Execute ignores its argument,
    /// and CanExecute(object) returns true whatever flag was given, while the bool overload returns
    /// that flag. CanExecuteChanged is raised only when RaiseCanExecuteChanged is called.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        // Fields
        private readonly bool _canExecute;
        /// <summary>
        /// Invoked by both Execute overloads with no argument.
        /// </summary>
        private readonly Action _execute;

        // Events
        public event EventHandler CanExecuteChanged;

        // Methods
        public DelegateCommand(Action execute)
            : this(execute, true)
        {
        }

        /// <summary>
        /// The flag is fixed at construction and only reported by the CanExecute(bool) overload.
        /// </summary>
        public DelegateCommand(Action execute, bool canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public void Execute(object parameter)
        {
            _execute();
        }

        public bool CanExecute(bool parameter)
        {
            return _canExecute;
        }

        /// <summary>
        /// Reports the command as always runnable, so controls bound to it stay enabled.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute()
        {
            _execute();
        }

        /// <summary>
        /// Copies nothing and checks for subscribers first, so calling it with no handlers attached
        /// does nothing.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, EventArgs.Empty);
            }
        }
    }
}
