// STAND-IN for the KNX Falcon SDK, which no package registry serves. It holds only the members
// that KnxDali calls. There is no KNX hardware behind it: the KNX line (the USB interfaces, the
// KNXnet/IP interfaces a search finds, and the DALI gateways with their devices) is simulated from
// the data file knxline.json beside this assembly, or from the file named by KNX_LINE_FILE.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Knx.Bus.Common;
using Knx.Bus.Common.Configuration;
using Knx.Bus.Common.GroupValues;
using Knx.Bus.Common.KnxIp;
using Newtonsoft.Json;

namespace Knx.Bus.Common
{
    public struct IndividualAddress
    {
        public readonly ushort Value;

        public IndividualAddress(int pValue) { Value = (ushort)pValue; }

        public IndividualAddress(string pText) : this(Parse(pText).Value) { }

        public static implicit operator IndividualAddress(int pValue) { return new IndividualAddress(pValue); }

        public static implicit operator IndividualAddress(string pText) { return Parse(pText); }

        /// <summary>"area.line.device", throws FormatException on other text</summary>
        public static IndividualAddress Parse(string pText)
        {
            string[] nParts = (pText ?? "").Split('.');
            int nArea, nLine, nDevice;
            if (nParts.Length != 3 || !int.TryParse(nParts[0], out nArea) || !int.TryParse(nParts[1], out nLine)
                || !int.TryParse(nParts[2], out nDevice) || nArea < 0 || nArea > 15 || nLine < 0 || nLine > 15
                || nDevice < 0 || nDevice > 255)
            {
                throw new FormatException("not an individual address: " + pText);
            }
            return new IndividualAddress(nArea << 12 | nLine << 8 | nDevice);
        }

        public override string ToString() { return (Value >> 12) + "." + (Value >> 8 & 0x0F) + "." + (Value & 0xFF); }
    }

    public struct GroupAddress
    {
        public readonly ushort Value;

        public GroupAddress(int pValue) { Value = (ushort)pValue; }

        public static implicit operator GroupAddress(int pValue) { return new GroupAddress(pValue); }

        public override string ToString() { return (Value >> 11) + "/" + (Value >> 8 & 0x07) + "/" + (Value & 0xFF); }
    }

    public enum Priority { System, Normal, Urgent, Low }

    /// <summary>KNX property data types (PDT codes)</summary>
    public enum PropertyDataType
    {
        VariableLength = 0x10,
        Generic01 = 0x11, Generic02, Generic03, Generic04, Generic05,
        Generic06, Generic07, Generic08, Generic09, Generic10
    }

    public class GroupValueEventArgs : EventArgs
    {
        public GroupValueEventArgs(IndividualAddress pSource, GroupAddress pDestination, GroupValue pValue)
        {
            IndividualAddress = pSource;
            GroupAddress = pDestination;
            Value = pValue;
        }

        public IndividualAddress IndividualAddress { get; private set; }
        public GroupAddress GroupAddress { get; private set; }
        public GroupValue Value { get; private set; }
    }
}

namespace Knx.Bus.Common.GroupValues
{
    public class GroupValue
    {
        public GroupValue(byte[] pValue) { Value = pValue; }

        public byte[] Value { get; private set; }
    }
}

namespace Knx.Bus.Common.Configuration
{
    public enum ConnectorTypes { Usb, Router, Client }

    public abstract class ConnectorParameters
    {
        public string Name { get; set; }
        public abstract ConnectorTypes Type { get; }
    }

    public struct KnxUsbDeviceInfo
    {
        public string Name;
        public IndividualAddress Address;
        public int DeviceIndex;
    }

    public class UsbConnectorParameters : ConnectorParameters
    {
        public UsbConnectorParameters() { }

        public UsbConnectorParameters(KnxUsbDeviceInfo pInfo)
        {
            Name = pInfo.Name;
            PreferredAddressToOpen = pInfo.Address;
            DeviceIndex = pInfo.DeviceIndex;
        }

        public IndividualAddress PreferredAddressToOpen { get; set; }
        public int DeviceIndex { get; set; }
        public override ConnectorTypes Type { get { return ConnectorTypes.Usb; } }
    }

    public class KnxIpRoutingConnectorParameters : ConnectorParameters
    {
        public KnxIpRoutingConnectorParameters(string pMulticastAddress, IndividualAddress pAddress, string pLocalAddress)
        {
            MulticastAddress = pMulticastAddress;
            IndividualAddress = pAddress;
            LocalAddress = pLocalAddress;
            IpPort = 3671;
        }

        public string MulticastAddress { get; set; }
        public IndividualAddress IndividualAddress { get; set; }
        public string LocalAddress { get; set; }
        public ushort IpPort { get; set; }
        public override ConnectorTypes Type { get { return ConnectorTypes.Router; } }
    }

    public class KnxIpTunnelingConnectorParameters : ConnectorParameters
    {
        public KnxIpTunnelingConnectorParameters(string pHostAddress, ushort pPort, bool pUseNat)
        {
            HostAddress = pHostAddress;
            IpPort = pPort;
            UseNat = pUseNat;
        }

        public string HostAddress { get; set; }
        public string IpAddress { get { return HostAddress; } }
        public ushort IpPort { get; set; }
        public bool UseNat { get; set; }
        public override ConnectorTypes Type { get { return ConnectorTypes.Client; } }
    }
}

namespace Knx.Bus.Common.KnxIp
{
    /// <summary>a KNXnet/IP interface that answered a search</summary>
    public class DiscoveryResult
    {
        public string Name;
        public string IpAddress;
        public ushort IpPort;
        public string MacAddress;
        public IndividualAddress IndividualAddress;
        public bool SupportsTunneling;
        public bool SupportsRouting;
        public string MulticastAddress;
    }
}

namespace Knx.Falcon.Sdk
{
    public static class UsbDeviceEnumerator
    {
        /// <summary>the USB interfaces on the line, only those of that name when one is given</summary>
        public static UsbConnectorParameters[] GetAvailableInterfaces(string pName = null)
        {
            return KnxLine.Load().usb.Select((u, i) => new UsbConnectorParameters(
                    new KnxUsbDeviceInfo { Name = u.name, Address = new IndividualAddress(u.address), DeviceIndex = i }))
                .Where(p => pName == null || p.Name == pName).ToArray();
        }
    }

    public static class KnxIpDiscovery
    {
        /// <summary>KNXnet/IP search: every IP interface of the line answers</summary>
        public static DiscoveryResult[] Discover()
        {
            return KnxLine.Load().ip.Select(i => new DiscoveryResult
            {
                Name = i.name, IpAddress = i.host, IpPort = i.port, MacAddress = i.mac,
                IndividualAddress = new IndividualAddress(i.address), SupportsTunneling = i.tunneling,
                SupportsRouting = i.routing, MulticastAddress = i.multicast
            }).ToArray();
        }
    }

    /// <summary>The KNX bus reached through one interface of the simulated line.</summary>
    public class Bus : IDisposable
    {
        readonly ConnectorParameters mParameters;
        KnxLine mLine;

        public Bus(ConnectorParameters pParameters) { mParameters = pParameters; }

        public bool IsConnected { get { return mLine != null; } }

        public event EventHandler<GroupValueEventArgs> GroupValueReceived;

        /// <summary>
        /// Nothing is opened here. The data file is read again, and only a USB interface's address
        /// is checked against it; IP parameters are accepted as they are. A reconnect reloads the
        /// file, so any property state written over the previous connection is lost, whereas a real
        /// device keeps it.
        /// </summary>
        public void Connect()
        {
            KnxLine nLine = KnxLine.Load();
            UsbConnectorParameters nUsb = mParameters as UsbConnectorParameters;
            if (nUsb != null && !nLine.usb.Any(u => new IndividualAddress(u.address).Value == nUsb.PreferredAddressToOpen.Value))
            {
                throw new InvalidOperationException("KNX interface not found: " + nUsb.PreferredAddressToOpen);
            }
            mLine = nLine;
        }

        public void Disconnect() { mLine = null; }

        public void Dispose() { Disconnect(); }

        public void WriteGroupValue(GroupAddress pAddress, GroupValue pValue, Priority pPriority)
        {
            // No telegram reaches any bus. Only the scan telegram gets answers, and each gateway's
            // answer is raised as GroupValueReceived on the calling thread before this method
            // returns. A real bus sends every group write out on the line.
            CheckConnected();
            // the DALI gateways answer the scan telegram 0/0/0 = A4 00 43 with their own address
            if (pAddress.Value != 0 || !pValue.Value.SequenceEqual(new byte[] { 0xA4, 0x00, 0x43 }))
            {
                return;
            }
            foreach (KnxLine.Gateway nGateway in mLine.gateways)
            {
                IndividualAddress nAddress = new IndividualAddress(nGateway.address);
                GroupValueReceived?.Invoke(this, new GroupValueEventArgs(nAddress, pAddress,
                    new GroupValue(new byte[] { (byte)(nAddress.Value >> 8), (byte)nAddress.Value })));
            }
        }

        /// <summary>count elements from startIndex (1-based); null when no device answers</summary>
        public byte[] ReadProperty(IndividualAddress pDevice, int pObjectIndex, int pPropertyId, int pStartIndex, int pCount)
        {
            // pObjectIndex is ignored, so the property ID alone selects the data, whereas on a
            // real device a property read addresses an interface object and a property within it.
            // For example, start index 1 and count 27 on property 65 join the 27 single bytes
            // stored for short address 0 of channel 1.
            CheckConnected();
            KnxLine.Gateway nGateway = mLine.Find(pDevice);
            List<byte[]> nElements;
            if (nGateway == null || !nGateway.Properties.TryGetValue(pPropertyId, out nElements))
            {
                return null;
            }
            return nElements.Skip(pStartIndex - 1).Take(pCount).SelectMany(e => e).ToArray();
        }

        /// <summary>
        /// pObjectIndex, pStartIndex and pCount are ignored, and a write to an address that matches
        /// no gateway is dropped without an error. Only requests to properties 205 and 206 change
        /// what later reads return.
        /// </summary>
        public void WriteProperty(IndividualAddress pDevice, int pObjectIndex, int pPropertyId, int pStartIndex, int pCount, byte[] pData)
        {
            CheckConnected();
            KnxLine.Gateway nGateway = mLine.Find(pDevice);
            if (nGateway != null)
            {
                nGateway.Write(pDevice, pPropertyId, pData);
            }
        }

        void CheckConnected()
        {
            if (mLine == null)
            {
                throw new InvalidOperationException("bus not connected");
            }
        }
    }

    /// <summary>The simulated KNX line, as the data file describes it.</summary>
    class KnxLine
    {
        public List<Usb> usb = new List<Usb>();
        public List<Ip> ip = new List<Ip>();
        public List<Gateway> gateways = new List<Gateway>();

        public class Usb { public string name; public string address; }

        public class Ip
        {
            public string name, address, host, mac, multicast;
            public ushort port;
            public bool tunneling, routing;
        }

        public class Device { public int addr; public byte status; public string config; }

        public class Channel { public string bus; public List<Device> devices = new List<Device>(); }

        /// <summary>
        /// A KNX-DALI gateway: per channel c (0, 1) the operation status 201+c, the bus status 203+c,
        /// the request 205+c, one status byte per short address 207+c, and the 27 configuration
        /// bytes of short address a in 1+64c+a.
        /// </summary>
        public class Gateway
        {
            public string address;
            public List<Channel> channels = new List<Channel>();
            Dictionary<int, List<byte[]>> mProperties;

            public Dictionary<int, List<byte[]>> Properties
            {
                get
                {
                    if (mProperties == null)
                    {
                        mProperties = new Dictionary<int, List<byte[]>>();
                        for (int c = 0; c < channels.Count; c++)
                        {
                            mProperties[201 + c] = new List<byte[]> { new byte[9] };
                            mProperties[203 + c] = new List<byte[]> { Hex(channels[c].bus) };
                            mProperties[207 + c] = Enumerable.Range(0, 64).Select(a => new byte[] { 0xFF }).ToList();
                            foreach (Device d in channels[c].devices)
                            {
                                mProperties[207 + c][d.addr] = new byte[] { d.status };
                                mProperties[1 + 64 * c + d.addr] = Hex(d.config).Select(b => new byte[] { b }).ToList();
                            }
                        }
                    }
                    return mProperties;
                }
            }

            public void Write(IndividualAddress pDevice, int pPropertyId, byte[] pData)
            {
                Console.WriteLine("{0} property {1}: {2}", pDevice, pPropertyId, BitConverter.ToString(pData).Replace('-', ' '));
                if ((pPropertyId == 205 || pPropertyId == 206) && pData.Length > 0)
                {
                    // the request is accepted (C0) and the gateway reports its operation finished (F2)
                    Properties[pPropertyId - 4][0] = new byte[] { 0xC0, 0xF2, FinishCode(pData), 0, 0, 0, 0, 0, 0 };
                }
            }

            /// <summary>the finish code the gateway reports for a request kind</summary>
            static byte FinishCode(byte[] pRequest)
            {
                switch (pRequest[0])
                {
                    case 0x01: return 6;                                          // assign short addresses
                    case 0x02: return (byte)(pRequest[1] > 63 ? 6 : 5);           // query many / one device
                    case 0x03: return 5;                                          // change group
                    case 0x04: return (byte)(pRequest[1] >= 128 && pRequest[2] != 128 ? 12 : 5); // store config
                    case 0x05: case 0x14: return 7;                               // one DALI command
                    case 0x06: return 13;                                         // store scene
                    case 0x07: return 14;                                         // colour temperature
                    case 0x15: return (byte)(pRequest[2] >= 128 ? 13 : 7);        // scene
                    default: return 0;
                }
            }
        }

        public Gateway Find(IndividualAddress pAddress)
        {
            return gateways.FirstOrDefault(g => new IndividualAddress(g.address).Value == pAddress.Value);
        }

        static byte[] Hex(string pText)
        {
            return (pText ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(s => Convert.ToByte(s, 16)).ToArray();
        }

        public static KnxLine Load()
        {
            string nFile = Environment.GetEnvironmentVariable("KNX_LINE_FILE");
            if (string.IsNullOrEmpty(nFile))
            {
                nFile = Path.Combine(Path.GetDirectoryName(typeof(KnxLine).Assembly.Location), "knxline.json");
            }
            return JsonConvert.DeserializeObject<KnxLine>(File.ReadAllText(nFile));
        }
    }
}
