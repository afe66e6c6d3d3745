// Stand-in for the WMI part of System.Management, which Mono does not implement (Get() throws
// NotImplementedException there). It holds only what Form4.GetHardwareValue calls. The class
// Win32_OperatingSystem has one instance whose SerialNumber is this machine's /etc/machine-id,
// where it can be read; every other class has no instances.
using System;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
	public class ManagementObjectSearcher
	{
		private string queryString;

		public ManagementObjectSearcher(string queryString)
		{
			this.queryString = queryString;
		}

		//instances of the class named after "from"
		public List<ManagementObject> Get()
		{
			List<ManagementObject> found = new List<ManagementObject>();
			string wmiClass = queryString.Substring(queryString.LastIndexOf(' ') + 1);
			if (wmiClass.Equals("Win32_OperatingSystem", StringComparison.OrdinalIgnoreCase) && File.Exists("/etc/machine-id"))
			{
				ManagementObject os = new ManagementObject();
				os.properties["SerialNumber"] = File.ReadAllText("/etc/machine-id").Trim();
				found.Add(os);
			}
			return found;
		}
	}

	public class ManagementObject
	{
		internal Dictionary<string, object> properties = new Dictionary<string, object>();

		//null for a property this instance does not have
		public object this[string propertyName]
		{
			get
			{
				object value;
				properties.TryGetValue(propertyName, out value);
				return value;
			}
		}
	}
}
