/*
 * Exposes one per-user XML settings file through static members, placed in the local application
 * data folder and named after the entry assembly plus "_Local.xml". The static constructor creates
 * that file object and swallows any exception, leaving the shared field null. Every member
 * therefore checks that field first: on null, reads return null and writes, loads, saves and
 * cleanup do nothing. The SettingChanged event passes each subscription straight to the file
 * object, so handlers added while it is null are dropped.
 */
using System;
using System.Reflection;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	public class MachineSettings
	{
		#region Private member variables
		private const string FILENAME = "settings.xml";

	 	private static XmlSettingsFile _settingsFile = null;
		#endregion

		#region Setting changed event
		public static event SettingChangedEventHandler SettingChanged
		{
			add
			{
				if (_settingsFile != null)
				{
					_settingsFile. SettingChanged += value;
				}
			}
			remove
			{
				if (_settingsFile != null)
				{
					_settingsFile.SettingChanged -= value;
				}
			}
		}
		#endregion

		#region Class constructor
		/// <summary>
		/// Any exception here leaves _settingsFile null for the life of the process, because a
		/// static constructor runs only once.
		/// </summary>
		static MachineSettings()
		{
			try
			{
				Assembly entryAssembly = Assembly.GetEntryAssembly();
				// For an entry assembly named "Editor" the file name becomes "Editor_Local.xml".
				string filename = entryAssembly.GetName().Name + "_Local.xml";
				
				_settingsFile = new XmlSettingsFile(Path.Combine(
					Application.LocalUserAppDataPath, filename));
			}
			catch (Exception)
			{
			}
		}
		#endregion

		#region SettingsFile
		/// <summary>
		/// Null when the settings file object could not be created.
		/// </summary>
		public static FileInfo SettingsFile
		{
			get 
			{
				if (_settingsFile == null) return null;
				return _settingsFile.SettingsFile;
			}
		}
		#endregion

		#region Get/Set/Remove
		/// <summary>
		/// Get and GetXml return null when there is no settings file object, so callers cannot tell
		/// that case from a missing key.
		/// </summary>
		public static object Get(string key)
		{
			if (_settingsFile == null) return null;
			return _settingsFile.Get(key);
		}	
		
		public static void Set(string key, object data)
		{
			if (_settingsFile != null) _settingsFile.Set(key, data);
		}	

		public static void Remove(string key)
		{
			if (_settingsFile != null) _settingsFile.Remove(key);
		}	
		
		public static XmlElement GetXml(string key)
		{
			if (_settingsFile == null) return null;
			return _settingsFile.GetXml(key);
		}	

		public static void SetXml(string key, XmlElement xml)
		{
			if (_settingsFile != null) _settingsFile.SetXml(key, xml);
		}	
		#endregion
		
		#region Load/Save
		public static void Load()
		{
			if (_settingsFile != null) _settingsFile.Load();
		}
		
		public static void Save()
		{
			if (_settingsFile != null) _settingsFile.Save();
		}
		#endregion		
		
		#region Cleanup
		public static void Cleanup()
		{
			if (_settingsFile != null) _settingsFile.Cleanup();
		}
		#endregion
	}
}
