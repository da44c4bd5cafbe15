using System;
using System.Diagnostics;
using System.Windows.Forms;

using Microsoft.Win32;

namespace Garletor.TranslationStudio.Application.Utils
{
	public static class RegistryUtil
    {
		/// <summary>
		/// Sets the application to be rendered in Internet Explorer 11 Edge mode allowing better compatibility with some browsers
		/// that aren't handled by previous versions. In our case it was screenshots that weren't loading in the IE7 mode.
		/// Based on this StackOverflow post http://stackoverflow.com/questions/17922397/c-sharp-net-webbrowser-internetexplorer-10-11?lq=1
		/// </summary>
		public static void SetBrowserEmulation()
		{
			string processName = Process.GetCurrentProcess().ProcessName + ".exe";
			RegistryKey key = null;
			try
			{
				// Find out the version of Web Browser control is installed:
				int version;
				using (var webBrowser = new WebBrowser())
				{
					// Only the major version is used to pick the emulation value below.
					version = webBrowser.Version.Major;
				}

				// Set the appropriate IE version:
				int value;
				if (version >= 11)
				{
					value = 11001;
				}
				else
				{
					switch (version)
					{
						case 10:
							value = 10001;
							break;
						case 9:
							value = 9999;
							break;
						case 8:
							value = 8888;
							break;
						default:
							value = 7000;
							break;
					}
				}

				// The key lives under the current user, so the setting applies per user and to
				// this executable name only.
				key = Registry.CurrentUser.CreateSubKey(
					 @"Software\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION");

				if (key == null) return;

				// A missing value converts to an empty string, which never equals the chosen
				// number, so the value is written.
				string curEntry = Convert.ToString(key.GetValue(processName));
				if (curEntry == value.ToString())
				{
					key.Close();
					return;
				}
				// Written as a DWORD under the process name, so a renamed executable gets its own
				// entry.
				key.SetValue(processName, value, RegistryValueKind.DWord);
			}
			finally
			{
				key?.Close();
			}
		}
	}
}
