using System;
using System.Diagnostics.CodeAnalysis;
using System.Management;
using System.Net.Http;

using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Interfaces;

namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// Network connection utility methods.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public static class NetworkConnectionUtil
	{
		/// <summary>
		/// Determine if the system is physically connected to a network.
		/// </summary>

		public static bool NetworkConnected
		{			
			get
			{
				// A NetConnectionStatus of 2 is Connected in WMI, so any connected adapter counts
				// as a network connection.
				ObjectQuery objOQuery=new ObjectQuery("select * from Win32_NetworkAdapter where NetConnectionStatus=2");
				ManagementObjectSearcher objMOS = new ManagementObjectSearcher(objOQuery);
				int queryCOunt = objMOS.Get().Count;

				if (queryCOunt > 0)
					return true;
				return false;
			}
		}
		
		// Test for a valid Internet connection.
		public static bool HasInternetConnection()
		{
			var connected = false;

			// Stops at the first URL that answers successfully; with no URL answering the result
			// is false.
			for (var i = 0; i < NetworkCheckUrls.Length; i++)
			{
			   if (CheckUrl(NetworkCheckUrls[i]))
				{
					connected = true;
					break;
				}
			}

			return connected;
		}

		// Request a URL to determine if it is available.
		private static bool CheckUrl(string url)
		{
			try
			{
				// Each URL can block for up to five seconds, and .Result blocks the calling
				// thread, so avoid calling this on the UI thread.
				using (var httpClient = new HttpClient { Timeout = TimeSpan.FromMilliseconds(5000) })
				{
					using (var httpResponseMessage = httpClient.GetAsync(url).Result)
					{
						return httpResponseMessage.IsSuccessStatusCode;
					}							
				}
			}
			catch (Exception)
			{
				// Timeouts, DNS failures and other errors all count as no connection.
				return false;
			}
		}


		// Name of the AppSetting that contains a comma separated list of URLs,
		// each of which should return a 200/OK response.
		private const string NetworkCheckUrlAppSetting = "NetworkCheckUrl";


		// URLs that should return a 200/OK response if the desktop is connected
		// to the internet.
		private static readonly String[] NetworkCheckUrls;


		static NetworkConnectionUtil()
		{
			var configurationManager = new ConfigurationManagerWrapper();
			// A missing app setting makes Split throw, which fails the type initializer. Entries
			// are not trimmed, so a space after a comma becomes part of the URL.
			NetworkCheckUrls = configurationManager.AppSettings[NetworkCheckUrlAppSetting].Split(',');						
		}


	}
}
