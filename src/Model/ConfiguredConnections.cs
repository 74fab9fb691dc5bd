/*
 * Keeps the user's list of KNX connections in a JSON file under the roaming application data
 * folder, and holds one list of them in memory. GetConfiguredConnections rebuilds that list from
 * the file. SetConfiguredConnections writes a list to the file and keeps it as the current one.
 * GetSpecifiedConnection searches whichever list was last loaded or saved. ToSaved and
 * ToParameters convert between connector parameters and a flat record, storing only the fields of
 * the connector's own kind.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Knx.Bus.Common;
using Knx.Bus.Common.Configuration;
using Newtonsoft.Json;

namespace FalconDemo.Model
{
    /// <summary>
    /// 已配置的连接，保存在用户目录的文件中
    /// </summary>
    public static class ConfiguredConnections
    {
        private static readonly string _file = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "KnxDali", "connections.json");

        // the list last read or saved: the connections being configured
        private static ObservableCollection<DemoParameter> _connections = new ObservableCollection<DemoParameter>();

        /// <summary>
        /// Flat JSON record for one connection. Fields that don't belong to the connector kind stay
        /// null, zero or false; for example, a USB entry has no Host or Port.
        /// </summary>
        private class SavedConnection
        {
            public ConnectorTypes Type;
            public string DisplayName, Name, MacAddress, Address, Host;
            public ushort Port;
            public bool UseNat;
        }

        public static ObservableCollection<DemoParameter> GetConfiguredConnections()
        {
            // Replaces the shared list on every call, so a missing file yields, and leaves behind,
            // an empty list.
            _connections = new ObservableCollection<DemoParameter>();
            if (File.Exists(_file))
            {
                foreach (SavedConnection saved in JsonConvert.DeserializeObject<List<SavedConnection>>(File.ReadAllText(_file)))
                {
                    // The MAC address is not part of the connector parameters, so it is restored
                    // onto the wrapper separately.
                    _connections.Add(new DemoParameter(ToParameters(saved), saved.DisplayName) { MacAddress = saved.MacAddress });
                }
            }
            return _connections;
        }

        public static void SetConfiguredConnections(ObservableCollection<DemoParameter> connections)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_file));
            // The whole list is rewritten on each call. CreateDirectory above does nothing when
            // the folder already exists.
            File.WriteAllText(_file, JsonConvert.SerializeObject(connections.Select(ToSaved).ToList(), Formatting.Indented));
            // The caller's collection itself is kept, so later edits to it are seen by
            // GetSpecifiedConnection without another save.
            _connections = connections;
        }

        public static DemoParameter GetSpecifiedConnection(string name)
        {
            // Matches on the display name, not the connector name. Returns null when nothing
            // matches, including before any load or save, and the first entry when names repeat.
            return _connections.FirstOrDefault(c => c.DisplayName == name);
        }

        private static ConnectorParameters ToParameters(SavedConnection saved)
        {
            ConnectorParameters parameters;
            // Any type other than Usb or Router is rebuilt as a tunneling connector from Host,
            // Port and UseNat.
            switch (saved.Type)
            {
                case ConnectorTypes.Usb:
                    parameters = new UsbConnectorParameters { PreferredAddressToOpen = IndividualAddress.Parse(saved.Address) };
                    break;
                case ConnectorTypes.Router:
                    parameters = new KnxIpRoutingConnectorParameters(saved.Host, IndividualAddress.Parse(saved.Address), null) { IpPort = saved.Port };
                    break;
                default:
                    parameters = new KnxIpTunnelingConnectorParameters(saved.Host, saved.Port, saved.UseNat);
                    break;
            }
            parameters.Name = saved.Name;
            return parameters;
        }

        private static SavedConnection ToSaved(DemoParameter connection)
        {
            var saved = new SavedConnection { Type = connection.Type, DisplayName = connection.DisplayName, Name = connection.Name, MacAddress = connection.MacAddress };
            // At most one of the three casts succeeds. A parameter of any other kind keeps just
            // the common fields.
            var usb = connection.Parameter as UsbConnectorParameters;
            var routing = connection.Parameter as KnxIpRoutingConnectorParameters;
            var tunneling = connection.Parameter as KnxIpTunnelingConnectorParameters;
            if (usb != null)
            {
                saved.Address = usb.PreferredAddressToOpen.ToString();
            }
            else if (routing != null)
            {
                saved.Host = routing.MulticastAddress;
                saved.Address = routing.IndividualAddress.ToString();
                saved.Port = routing.IpPort;
            }
            else if (tunneling != null)
            {
                saved.Host = tunneling.HostAddress;
                saved.Port = tunneling.IpPort;
                saved.UseNat = tunneling.UseNat;
            }
            return saved;
        }
    }
}
