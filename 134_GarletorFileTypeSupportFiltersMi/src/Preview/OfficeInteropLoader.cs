using Microsoft.Win32;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview
{
	using System;
	using System.Globalization;
	using System.IO;
	using System.Reflection;
	using System.Security;

	public class OfficeInteropLoader
	{
		#region Constants

		private const int MinimumValidOfficeVersionNumber = 12;
		/// <summary>
		/// The version in this name is the interop assembly version, not the Office version; the
		/// {0} slot takes Word, Excel or PowerPoint.
		/// </summary>
		private const string OfficeInteropAssemblyFormat = "Microsoft.Office.Interop.{0}, Version=11.0.0.0, Culture=Neutral, PublicKeyToken=71e9bce111e9429c";

		#endregion

		#region Public methods

		public bool IsValidWordVersionInstalled()
		{
			return IsValidOfficeApplicationVersionInstalled("\\Word.Application\\CurVer");
		}

		public bool IsValidExcelVersionInstalled()
		{
			return IsValidOfficeApplicationVersionInstalled("\\Excel.Application\\CurVer");
		}

		public bool IsValidPowerPointVersionInstalled()
		{
			return IsValidOfficeApplicationVersionInstalled("\\PowerPoint.Application\\CurVer");
		}

		/// <summary>
		/// Instantiates an Excel application object.
		/// </summary>
		/// <returns>An initialized application object or <c>null</c> if the Excel
		/// application type is not found in the interop assembly.
		/// </returns>
		public object InstantiateExcelApplication()
		{
			return InstantiateOfficeApplication("Excel", "Microsoft.Office.Interop.Excel.ApplicationClass");
		}

		/// <summary>
		/// Instantiates a Word application object.
		/// </summary>
		/// <returns>An initialized application object or <c>null</c> if the Word
		/// application type is not found in the interop assembly.
		/// </returns>
		public object InstantiateWordApplication()
		{
			return InstantiateOfficeApplication("Word", "Microsoft.Office.Interop.Word.ApplicationClass");
		}

		/// <summary>
		/// Instantiates a PowerPoint application object.
		/// </summary>
		/// <returns>An initialized application object or <c>null</c> if the PowerPoint
		/// application type is not found in the interop assembly.
		/// </returns>
		public object InstantiatePowerPointApplication()
		{
			return InstantiateOfficeApplication("PowerPoint", "Microsoft.Office.Interop.PowerPoint.ApplicationClass");
		}

		#endregion

		#region Private methods

		private static object InstantiateOfficeApplication(string officeApplication, string applicationClassName)
		{
			string assemblyQualifiedName = string.Format(OfficeInteropAssemblyFormat, officeApplication);
			// Assembly.Load throws if the interop assembly can't be found; only a missing type
			// gives null.
			Assembly assembly = Assembly.Load(assemblyQualifiedName);
			Type type = assembly.GetType(applicationClassName);

			if (type == null)
			{
				return null;
			}

			// Creating the ApplicationClass starts the Office application through COM.
			return Activator.CreateInstance(type);
		}

		/// <summary>
		/// Registry access failures count as no valid Office installed instead of surfacing to
		/// callers.
		/// </summary>
		private static bool IsValidOfficeApplicationVersionInstalled(string officeAppSubkey)
		{
			try
			{
				return IsValidOfficeApplicationVersionFromRegistry(officeAppSubkey);
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
			catch (SecurityException)
			{
				return false;
			}
			catch (IOException)
			{
				return false;
			}
		}

		private static bool IsValidOfficeApplicationVersionFromRegistry(string officeAppSubkey)
		{
			string officeAppVersionString;

			// Wrap using statement in method so we don't hold onto a registry key in the caller's method
			using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(officeAppSubkey, false))
			{
				if (key == null)
				{
					return false;
				}

				// The empty name reads the key's default value.
				object versionKeyValue = key.GetValue(string.Empty);
				if (versionKeyValue == null)
				{
					return false;
				}

				officeAppVersionString = versionKeyValue.ToString();
			}

			// Office CurVer key value looks something like Word.Application.14 or Excel.Application.12
			int lastIndexOfPeriod = officeAppVersionString.LastIndexOf(".");
			if (lastIndexOfPeriod < 0)
			{
				return false;
			}

			// For "Word.Application.14" this leaves "14", which passes since 14 >= 12; a value
			// with no period, or a non-numeric tail, counts as not installed.
			officeAppVersionString = officeAppVersionString.Substring(lastIndexOfPeriod + 1);
			int officeAppVersionNumber;
			if (!int.TryParse(officeAppVersionString, NumberStyles.Integer, CultureInfo.InvariantCulture, out officeAppVersionNumber))
			{
				return false;
			}

			// 12 is the minimum major version accepted, i.e. Office 2007.
			return officeAppVersionNumber >= MinimumValidOfficeVersionNumber;
		}

		#endregion
	}
}
