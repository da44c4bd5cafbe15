using System.Linq;
using System.Net.NetworkInformation;

namespace Garletor.Desktop.Platform.Services
{
	/// <summary>
	/// Whether a network connection other than the loopback is up; no address is contacted.
	/// </summary>
	internal class NetworkConnectionChecker : INetworkConnectionChecker
	{
		public bool HasInternetConnection()
		{
			return NetworkInterface.GetIsNetworkAvailable()
				&& NetworkInterface.GetAllNetworkInterfaces().Any(n =>
					n.OperationalStatus == OperationalStatus.Up
					&& n.NetworkInterfaceType != NetworkInterfaceType.Loopback
					&& n.NetworkInterfaceType != NetworkInterfaceType.Tunnel);
		}
	}
}
