using System;
using System.Globalization;
using System.IO;
using Microsoft.Win32;

namespace Garletor.Versioning
{
	/// <summary>
	/// Where the product keeps its per-user data: the company's folder in the roaming application
	/// data, the product's folder in it, and a folder for each major version, so that versions
	/// installed side by side keep their settings apart. Each folder is created when it is asked for.
	/// </summary>
	public static class VersionedPaths
	{
		internal const string CompanyName = "GARLETOR";
		internal const string ProductName = "GARLETOR Drarovex Studio";

		/// <summary>
		/// Gets the company's folder, shared by its products: %APPDATA%\GARLETOR.
		/// </summary>
		public static string CompanyAppDataPath
		{
			get { return Ensure(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), CompanyName)); }
		}

		/// <summary>
		/// Gets the product's folder, shared by all its versions.
		/// </summary>
		public static string UnversionedUserAppDataPath
		{
			get { return Ensure(Path.Combine(CompanyAppDataPath, ProductName)); }
		}

		/// <summary>
		/// Gets this version's folder of the product, such as ...\GARLETOR Drarovex Studio\18, with the folder of the
		/// plug-ins the user adds (Plugins) in it, which the platform's plug-in locator reads.
		/// </summary>
		public static string UserAppDataPath
		{
			get
			{
				string path = Ensure(Path.Combine(UnversionedUserAppDataPath, VersionFolder));
				Ensure(Path.Combine(path, "Plugins"));
				return path;
			}
		}

		/// <summary>
		/// Gets this version's folder of the product in the local (not roaming) application data.
		/// </summary>
		public static string LocalUserAppDataPath
		{
			get { return Ensure(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), CompanyName, ProductName, VersionFolder)); }
		}

		/// <summary>
		/// Gets this version's key under HKEY_CURRENT_USER\Software, opened for writing; the caller
		/// disposes it.
		/// </summary>
		public static RegistryKey UserAppDataRegistry
		{
			get { return Registry.CurrentUser.CreateSubKey(string.Join("\\", "Software", CompanyName, ProductName, VersionFolder)); }
		}

		/// <summary>
		/// Gets the name of this version's folders: the major version number.
		/// </summary>
		internal static string VersionFolder
		{
			get { return new Version(Versions.GetBuildVersion()).Major.ToString(CultureInfo.InvariantCulture); }
		}

		private static string Ensure(string path)
		{
			Directory.CreateDirectory(path);
			return path;
		}
	}
}
