/*
 * Gives the shared XML validation page an XHTML validation settings object, loaded from the
 * settings bundle when possible.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.WinUI.Validation;

namespace Garletor.FileTypeSupport.Filters.Xml.Xhtml.WinUI.Validation
{
	[FileTypeSettingsPage
		(
			Id = "Xhtml_2_ValidationSettings",
			Name = "Xhtml_2_ValidationSettings_Name",
			Description = "Xhtml_2_ValidationSettings_Description",
			HelpTopic = "XML_validation"
		)]
	public class XhtmlValidationSettingsPage : ValidationSettingsPage
	{

		protected override Xml.Settings.ValidationSettings CreateAndInitializeSettings()
		{
			var settings = new XhtmlValidationSettings();

			// Both the bundle and the configuration id must be present to load; otherwise the
			// object keeps its constructor defaults.
			if (SettingsBundle != null && FileTypeConfigurationId != null)
			{
				settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId); ;
			}

			return settings;
		}
	}
}
