/*
 * Runs a KNXnet/IP discovery and turns the results into connection entries: one tunneling entry
 * per interface that supports tunneling, and one routing entry per interface that supports
 * routing. An interface that supports both appears in each list.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Knx.Bus.Common.Configuration;
using Knx.Bus.Common.KnxIp;
using Knx.Falcon.Sdk;

namespace FalconDemo.Model
{
    /// <summary>
    /// KNXnet/IP 搜索，及所发现接口的隧道、路由连接参数
    /// </summary>
    public static class Discovery
    {
        public static DiscoveryResult[] Discover()
        {
            return KnxIpDiscovery.Discover();
        }

        public static ObservableCollection<DemoParameter> GetTunnelingParameters(DiscoveryResult[] results)
        {
            // Tunneling entries start with NAT off. The interface name serves as both the
            // connector name and the display name.
            return new ObservableCollection<DemoParameter>(results.Where(r => r.SupportsTunneling).Select(r =>
                new DemoParameter(new KnxIpTunnelingConnectorParameters(r.IpAddress, r.IpPort, false) { Name = r.Name }, r.Name) { MacAddress = r.MacAddress }));
        }

        public static ObservableCollection<DemoParameter> GetRoutingParameters(DiscoveryResult[] results)
        {
            return new ObservableCollection<DemoParameter>(results.Where(r => r.SupportsRouting).Select(r =>
                new DemoParameter(new KnxIpRoutingConnectorParameters(r.MulticastAddress, r.IndividualAddress, null) { Name = r.Name, IpPort = r.IpPort }, r.Name) { MacAddress = r.MacAddress }));
        }
    }
}
