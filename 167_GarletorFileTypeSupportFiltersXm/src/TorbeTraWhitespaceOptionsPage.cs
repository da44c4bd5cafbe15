using System.Windows.Forms;
using Garletor.FileTypeSupport.Native.Xml.WinUI;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.TorbeTra.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.TorbeTra.WinUI
{
	/// <summary>
	/// Sets up the Whitespace options page for the TorbeTra file type.
	/// </summary>
    [FileTypeSettingsPage(Id = "TorbeTra_WhitespaceSettings", Name = "WhitespaceSettings_Name", Description = "WhitespaceSettings_Description", HelpTopic = "XML_Whitespace_handling")]
	public class TorbeTraWhitespaceOptionsPage : WhitespaceOptionsPage
	{
		/// <summary>
		///	Creates the settings object that the page contains.
		/// </summary>
		/// <returns></returns>
		protected override WhitespaceProcessorSettings CreateAndInitializeSettings()
		{
			// The TorbeTra whitespace subclass determines the default whitespace handling shown on
			// the page.
			var settings = new TorbeTraWhitespaceProcessorSettings();
			// Only makes sense to initialize settings from bundle if we have both a valid 
			// bundle *and* a valid FileTypeComponentId. Otherwise we'll just initialize 
			// the settings to a default configuration.
			if (SettingsBundle != null && FileTypeConfigurationId != null)
			{
				// Loading needs both the bundle and the configuration id; if either is null the
				// defaults remain.
				settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}
			// Returned through the base whitespace settings type for the shared page.
			return settings;
		}
	}
}
