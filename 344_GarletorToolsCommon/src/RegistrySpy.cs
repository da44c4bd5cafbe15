using System;
using Microsoft.Win32;

namespace Garletor.Tools.Common
{
	/// <summary>
	/// Reads registry values named by their full path, e.g. <c>HKLM\SOFTWARE\Company\Product\ValueName</c>.
	/// </summary>
	public class RegistrySpy
	{
		/// <summary>
		/// Which registry view to read on a 64-bit machine.
		/// </summary>
		public enum View
		{
			Default = RegistryView.Default,
			Registry32 = RegistryView.Registry32,
			Registry64 = RegistryView.Registry64
		}

		/// <summary>
		/// Returns the value at <paramref name="valuePath"/> (hive, key path, then the value's name),
		/// or null when the key or the value does not exist.
		/// </summary>
		public object GetValue(string valuePath, View view)
		{
			var separator = valuePath.IndexOf('\\');
			var last = valuePath.LastIndexOf('\\');
			if (separator < 0 || last == separator)
			{
				throw new ArgumentException("A registry value path needs a hive, a key and a value name: " + valuePath, "valuePath");
			}

			using (var hive = RegistryKey.OpenBaseKey(ParseHive(valuePath.Substring(0, separator)), (RegistryView)view))
			using (var key = hive.OpenSubKey(valuePath.Substring(separator + 1, last - separator - 1)))
			{
				return key?.GetValue(valuePath.Substring(last + 1));
			}
		}

		private static RegistryHive ParseHive(string name)
		{
			switch (name.ToUpperInvariant())
			{
				case "HKLM":
				case "HKEY_LOCAL_MACHINE":
					return RegistryHive.LocalMachine;
				case "HKCU":
				case "HKEY_CURRENT_USER":
					return RegistryHive.CurrentUser;
				case "HKCR":
				case "HKEY_CLASSES_ROOT":
					return RegistryHive.ClassesRoot;
				case "HKU":
				case "HKEY_USERS":
					return RegistryHive.Users;
				case "HKCC":
				case "HKEY_CURRENT_CONFIG":
					return RegistryHive.CurrentConfig;
				default:
					throw new ArgumentException("Unknown registry hive: " + name, "name");
			}
		}
	}
}
