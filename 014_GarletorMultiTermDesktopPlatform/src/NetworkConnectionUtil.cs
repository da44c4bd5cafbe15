using System.Management;

namespace Garletor.MultiTerm.Desktop.Platform
{
	/// <summary>
	/// Network connection utility class.
	/// </summary>
	public static class NetworkConnectionUtil
	{
		/// <summary>
		/// Checks for a physical network connection.
		/// </summary>
		/// <returns>True if a physical network connection exists, otherwise false.</returns>
		public static bool NetworkConnected
		{
			get
			{
				// NetConnectionStatus 2 is the WMI value for a connected adapter, so any connected
				// adapter, virtual ones included, counts.
				ObjectQuery objectQuery =
					new ObjectQuery("select * from Win32_NetworkAdapter where NetConnectionStatus=2");

				ManagementObjectSearcher mosearcher = new ManagementObjectSearcher(objectQuery);
				// The WMI query runs on every read of this property; a WMI failure surfaces as an
				// exception, not false.
				int count = mosearcher.Get().Count;
				return count > 0;
			}
		}
	}
}
