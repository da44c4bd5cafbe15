using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Policy;
using System.ServiceModel;
using System.Text;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Proxy
{
	// http://msdn.microsoft.com/en-us/library/ms733025.aspx
	// http://code.msdn.microsoft.com/Exposing-Object-Using-84b28e99
	internal class StudioInstanceServiceHost : IDisposable
	{
		private const int MAX_PATH = 260;

		private Studio _studio;
		private ServiceHost _host;
		private StudioInstanceToken _instanceToken;
		private StudioInstanceDiscovery _discovery;

		/// <summary>
		/// Gets the file name of the current process module.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		private static extern uint GetModuleFileName([In] IntPtr hModule, [Out] StringBuilder lpFilename, [In][MarshalAs(UnmanagedType.U4)] int nSize);

		/// <summary>
		/// GetModuleFileName with a null module handle yields the current process's executable
		/// path. Only its file name and the entry assembly version are kept.
		/// </summary>
		public static string GetAppName()
		{
			StringBuilder buffer = new StringBuilder(MAX_PATH);
			GetModuleFileName(IntPtr.Zero, buffer, buffer.Capacity);
			var result = Path.GetFullPath(buffer.ToString());

			var currentAssemblyVersion = Assembly.GetEntryAssembly().GetName().Version;

			return Path.GetFileName(result) + "/" + currentAssemblyVersion;
		}

		public static string GetAddressPrefix()
		{
			const string format = @"net.pipe://localhost/{0}/{1}";

			var appName = GetAppName();
			// The user name is escaped so that characters such as spaces remain valid inside the
			// pipe URI.
			var userName = Uri.EscapeDataString(Environment.UserName);

			return string.Format(format, appName, userName);
		}

		public StudioInstanceServiceHost(Studio studio)
		{
			_studio = studio;
		}

		/// <summary>
		/// The pipe host is opened before its address is registered, so discovery never lists an
		/// address whose endpoint is not yet listening.
		/// </summary>
		public void Open()
		{
			int processId = Process.GetCurrentProcess().Id;

			var addressPrefix = GetAddressPrefix();
			var serviceAddress = (addressPrefix + "/" + processId);
			_host = new ServiceHost(new StudioInstanceService(_studio), new [] { new Uri(serviceAddress) });
		  	_host.AddServiceEndpoint(typeof(IStudioInstanceService),
										new NetNamedPipeBinding(),
										StudioInstanceService.ServiceEndpointName);
			_host.Open();

			_discovery = new StudioInstanceDiscovery(addressPrefix);
			_instanceToken = _discovery.RegisterServiceAddress(serviceAddress);
		}

		/// <summary>
		/// The host is closed first, then the table entry is revoked. Both depend on Open having
		/// run, which the null check on _host stands for.
		/// </summary>
		public void Dispose()
		{
			if (_host != null)
			{
				_host.Close();
				_discovery.UnregisterServiceAddress(_instanceToken);
			}
		}
	}
}
