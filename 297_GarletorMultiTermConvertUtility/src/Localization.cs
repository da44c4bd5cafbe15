namespace Garletor.MultiTerm.Convert.Utility
{
	using System;
	using System.Diagnostics;
	using System.Collections;
	using System.Resources;
	using System.Threading;
	using System.Globalization;
	using System.Reflection;
	using System.Windows.Forms;
	using Microsoft.Win32;

	/// <summary>
	/// Applies localized strings to forms and their controls.
	/// </summary>
	public class Localization
	{
		/// <summary>
		/// List of and apply localizations to forms
		/// </summary>
		private static readonly Hashtable sLocalizationControls = new Hashtable();

		/// <summary>
		/// Instances of localized resource managers keyed by assembly name
		/// </summary>
		private static readonly Hashtable sResourceManagers = new Hashtable();

		/// <summary>
		/// The current culture used for localization
		/// </summary>
		private static CultureInfo sCurrentCultureInfo;

		/// <summary>
		/// The user setting for UI language as stored in the registry at HKCU\Software\Drarovex\Shared\UI Language
		/// </summary>
		private const string uiRegKey = @"Software\Drarovex\Shared\UI Language";

		/// <summary>
		/// Set-up the localization resource manager using the given manifest resource name.
		/// The resources must be in the same assembly as the caller.
		/// Uses the UI language from the user setting, or English (United States) if none is set.
		/// </summary>
		/// <param name="manifestResourceName">
		/// Qualified form or base name of the resource file to be used by the resource manager.
		/// Example: "Settings", "wsSettings", "wsLookup.MainPanel";
		/// </param>
		public static void InitLocalization(string manifestResourceName)
		{
			// Must be called once per assembly before forms are added; a second call from the same
			// assembly throws on the duplicate key.
			InitResourceManager (manifestResourceName, Assembly.GetCallingAssembly());
		}

		/// <summary>
		/// Add the form to the list of forms to be localized.
		/// </summary>
		public static void AddLocalizableForm (Control form)
		{
			// A form can be added only once; a repeat throws on the duplicate key.
			sLocalizationControls.Add(form, Assembly.GetCallingAssembly().FullName);
			ApplyLocalization(form);

		}

		#region Retrieval functions
		public static string GetString (string key)
		{
			Assembly asm = Assembly.GetCallingAssembly();
			return GetString(key, asm.FullName);
		}

		/// <summary>
		/// Get localized string using the assembly name passed in.
		/// </summary>
		/// <param name="key">Resource Key</param>
		/// <param name="assemblyName">Assembly of Resource File.</param>
		/// <returns></returns>
		public static string GetString(string key, string assemblyName)
		{
			// Returns null on a missing key or when the assembly was never initialized, because
			// the null manager throws inside the try.
			try 
			{
				ResourceManager rm = (ResourceManager) sResourceManagers[assemblyName];
				return rm.GetString(key, sCurrentCultureInfo);
			}
			catch (Exception exc)
			{
				Trace.WriteLine(exc.Message);
			}
			return null;
		}
		#endregion

		#region internal and private functions

		private static void InitResourceManager (string manifestResourceName, Assembly callAssembly) 
		{
			// Changing the thread UI culture affects only the thread that runs initialization.
			Thread currentThread = Thread.CurrentThread;

			int defaultLCID = DefaultLCID;
			sCurrentCultureInfo = new CultureInfo(defaultLCID);
			currentThread.CurrentUICulture = sCurrentCultureInfo;
			sResourceManagers.Add (callAssembly.FullName, new ResourceManager(manifestResourceName, callAssembly));
		}


		private static void ApplyLocalization(Control locControl)
		{
			string assemblyName = (string) sLocalizationControls[locControl];
			SetControl (locControl, assemblyName, "");
		}

		/// <summary>
		/// Keys are dotted control-name paths, e.g. "MainForm.groupBox1.okButton". Controls with no
		/// resource keep their designer text.
		/// </summary>
		private static void SetControl (Control locControl, string assemblyName, string path)
		{
			string lookupKeyName = (path != "") ? path + "." + locControl.Name : locControl.Name; 
			string localStringValue = GetString (lookupKeyName, assemblyName);

			if (localStringValue != null)
			{
				locControl.Text = localStringValue;
			}

			foreach (Control c in locControl.Controls)
			{
				SetControl (c, assemblyName, lookupKeyName);
			}
		}

		/// <summary>
		///  Gets the LCID for the user interface
		/// </summary>
		private static int DefaultLCID
		{
			// The first value named as a decimal LCID with data "on" wins; a non-numeric name
			// throws. 1033 (English, United States) is the default. The key is not closed on the
			// early return.
			get
			{
				RegistryKey rk = Registry.CurrentUser.OpenSubKey (uiRegKey);
				if (rk != null)
				{
					string[] names = rk.GetValueNames();
					foreach (string name in names)
					{
						string setting = (string) rk.GetValue(name);
						if (setting == "on")
						{
							return int.Parse (name);
						}
					}
					rk.Close();
				}
				return 1033;
			}
		}
		#endregion
	}
}
