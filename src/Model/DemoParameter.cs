/*
 * Pairs a connector's parameters with the name shown for it and an optional MAC address. Name and
 * Type are read straight from the parameters, so the parameter object must not be null.
 */
using Knx.Bus.Common.Configuration;

namespace FalconDemo.Model
{
    /// <summary>
    /// 连接参数及其显示名称
    /// </summary>
    public class DemoParameter
    {
        public DemoParameter(ConnectorParameters parameter, string displayName)
        {
            Parameter = parameter;
            DisplayName = displayName;
        }

        public ConnectorParameters Parameter { get; private set; }

        public string DisplayName { get; set; }

        public string MacAddress { get; set; }

        public string Name
        {
            get { return Parameter.Name; }
        }

        public ConnectorTypes Type
        {
            get { return Parameter.Type; }
        }
    }
}
