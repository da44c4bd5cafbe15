/*
 * Declares the ResX parser-rules settings page on top of XmlParserRulesOptionsPage. Its one
 * override returns a ResXParserSettings, filled from SettingsBundle for FileTypeConfigurationId
 * when both are non-null, and otherwise returned as newly constructed.
 */
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    [FileTypeSettingsPage(
    Name = "ParserRulesSettings_Name",
    Id = "Resx_ParserRulesSettings",
    Description = "ParserRulesSettings_Description",
    HelpTopic = "Generic_XML_Parser_Rules_Settings")]
    public class ResXParserRulesOptionsPage : XmlParserRulesOptionsPage
    {
        protected override XmlParserSettings CreateAndInitializeSettings()
		{
			ResXParserSettings settings = new ResXParserSettings();
			if (SettingsBundle != null && FileTypeConfigurationId != null)
			{
				settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}
			return settings;
		}
	}
}
