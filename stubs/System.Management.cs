// Stand-in for System.Management (WMI), which throws NotImplementedException under Mono.
// Only the class "Win32_NetworkAdapterConfiguration" is read by the code: its instances are this
// machine's network adapters, with "IPEnabled" and "MacAddress" ("00:11:22:33:44:55").
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace System.Management
{
    public class ManagementClass
    {
        readonly string path;
        public ManagementClass(string path) { this.path = path; }

        public ManagementObjectCollection GetInstances()
        {
            // Every other class name throws here, where WMI would return that class's instances.
            if (path != "Win32_NetworkAdapterConfiguration") throw new ManagementException("Not found: " + path);
            return new ManagementObjectCollection(NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => new ManagementObject(new Dictionary<string, object> {
                    { "IPEnabled", n.OperationalStatus == OperationalStatus.Up && n.GetIPProperties().UnicastAddresses.Count > 0 },
                    { "MacAddress", string.Join(":", n.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2"))) },
                    { "Description", n.Description } })));
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        readonly List<ManagementObject> items;
        internal ManagementObjectCollection(IEnumerable<ManagementObject> items) { this.items = items.ToList(); }
        public int Count { get { return items.Count; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class ManagementObject : IDisposable
    {
        readonly Dictionary<string, object> properties;
        internal ManagementObject(Dictionary<string, object> properties) { this.properties = properties; }
        /// <summary>
        /// An unknown property throws KeyNotFoundException here, where WMI throws
        /// ManagementException.
        /// </summary>
        public object this[string name] { get { return properties[name]; } }
        public void Dispose() { }
    }

    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message) { }
    }
}
