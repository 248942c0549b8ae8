// Stand-in for the WMI classes of System.Management, which this host does not have (Mono's throw
// NotImplementedException). It has only the members the fingerprint uses and reads this machine's
// own facts from Linux: the network interfaces in /sys/class/net and the BIOS and board facts in
// /sys/class/dmi/id. A property it has no fact for reads as null.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ManagementClass
    {
        const string NET_FOLDER = "/sys/class/net";
        const string DMI_FOLDER = "/sys/class/dmi/id";

        private readonly string className;

        public ManagementClass(string className)
        {
            this.className = className;
        }

        public ManagementObjectCollection GetInstances()
        {
            switch (className)
            {
                case "Win32_NetworkAdapterConfiguration":
                    return new ManagementObjectCollection(GetNetworkAdapters());
                case "Win32_BIOS":
                    return FromDmi(new Dictionary<string, string>
                    {
                        { "Manufacturer", "bios_vendor" },
                        { "SMBIOSBIOSVersion", "bios_version" },
                        { "ReleaseDate", "bios_date" },
                        { "SerialNumber", "product_serial" },
                    });
                case "Win32_BaseBoard":
                    return FromDmi(new Dictionary<string, string>
                    {
                        { "Manufacturer", "board_vendor" },
                        { "Name", "board_name" },
                        { "SerialNumber", "board_serial" },
                    });
                default:
                    return new ManagementObjectCollection(Enumerable.Empty<ManagementObject>());
            }
        }

        private static IEnumerable<ManagementObject> GetNetworkAdapters()
        {
            if (!Directory.Exists(NET_FOLDER)) yield break;

            foreach (var folder in Directory.GetDirectories(NET_FOLDER).OrderBy(name => name, StringComparer.Ordinal))
            {
                if (Path.GetFileName(folder) == "lo") continue;

                var properties = new Dictionary<string, object>();
                var address = ReadFact(Path.Combine(folder, "address"));
                properties["MACAddress"] = address?.ToUpperInvariant();
                properties["IPEnabled"] = ReadFact(Path.Combine(folder, "operstate")) == "up";
                yield return new ManagementObject(properties);
            }
        }

        /// <summary>
        /// One instance when the DMI folder exists, none when it does not; each property is read
        /// from the file that holds the same fact.
        /// </summary>
        private static ManagementObjectCollection FromDmi(Dictionary<string, string> files)
        {
            if (!Directory.Exists(DMI_FOLDER)) return new ManagementObjectCollection(Enumerable.Empty<ManagementObject>());

            var properties = files.ToDictionary(file => file.Key, file => (object)ReadFact(Path.Combine(DMI_FOLDER, file.Value)));
            return new ManagementObjectCollection(new[] { new ManagementObject(properties) });
        }

        private static string ReadFact(string path)
        {
            try
            {
                var fact = File.ReadAllText(path).Trim();
                return fact == string.Empty ? null : fact;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly IEnumerable<ManagementObject> instances;

        internal ManagementObjectCollection(IEnumerable<ManagementObject> instances)
        {
            this.instances = instances;
        }

        public IEnumerator GetEnumerator()
        {
            return instances.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            get
            {
                object value;
                return properties.TryGetValue(propertyName, out value) ? value : null;
            }
        }
    }
}
