// Stand-in for WMI off Windows: reads instances from the text file named by WMI_REPOSITORY.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementClass
    {
        private readonly string className;

        public ManagementClass(string path)
        {
            className = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            var instances = new ManagementObjectCollection();
            ManagementObject current = null;
            foreach (string line in File.ReadAllLines(Environment.GetEnvironmentVariable("WMI_REPOSITORY")))
            {
                int equals = line.IndexOf('=');
                if (line.StartsWith('[') && line.EndsWith(']'))
                {
                    current = string.Equals(line[1..^1], className, StringComparison.OrdinalIgnoreCase) ? new ManagementObject() : null;
                    if (current != null)
                        instances.Objects.Add(current);
                }
                else if (current != null && equals > 0)
                    current.Properties[line[..equals]] = line[(equals + 1)..];
            }
            return instances;
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        internal readonly List<ManagementObject> Objects = new();

        public IEnumerator GetEnumerator() => Objects.GetEnumerator();
    }

    public class ManagementObject
    {
        internal readonly Dictionary<string, object> Properties = new();

        /// <summary>
        /// Any unset name gives null here, whereas System.Management throws ManagementException for
        /// a name the class doesn't define.
        /// </summary>
        public object this[string propertyName] => Properties.GetValueOrDefault(propertyName);
    }
}
