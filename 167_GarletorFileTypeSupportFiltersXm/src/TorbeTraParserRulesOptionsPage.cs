using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.WinUI;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Filters.Xml.TorbeTra.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.TorbeTra.WinUI
{
	/// <summary>
	/// The options page for Parser Rules settings.
	/// </summary>
    [FileTypeSettingsPage(Id = "TorbeTra_ParserRulesSettings", Name = "ParserRulesSettings_Name", Description = "ParserRulesSettings_Description", HelpTopic = "Generic_XML_Parser_Rules_Settings")]
	public class TorbeTraParserRulesOptionsPage : XmlParserRulesOptionsPage
	{
		/// <summary>
		///	 Creates the settings object that the page contains.
		/// </summary>
		/// <returns></returns>
		protected override XmlParserSettings CreateAndInitializeSettings()
		{
			// The TorbeTra parser settings subclass supplies the default parser rules for this file
			// type.
			var settings = new TorbeTraParserSettings();
			// Only makes sense to initialize settings from bundle if we have both a valid 
			// bundle *and* a valid FileTypeComponentId. Otherwise we'll just initialize 
			// the settings to a default configuration.
			if (SettingsBundle != null && FileTypeConfigurationId != null)
			{
				// Both the bundle and the configuration id must be present; otherwise the rule
				// list stays at its defaults.
				settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}
			// Returned through the base XmlParserSettings type for the shared parser rules page.
			return settings;
		}
	}
}
