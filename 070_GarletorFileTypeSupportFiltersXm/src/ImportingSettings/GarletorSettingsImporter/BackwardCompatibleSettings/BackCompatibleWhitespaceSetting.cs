/*
 * Reads XML whitespace-handling settings from older setting names, so that a legacy settings
 * bundle fills the current whitespace settings type that the importer returns.
 */
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings.GarletorSettingsImporter.BackwardCompatibleSettings
{
	public class BackCompatibleWhitespaceSetting : XmlWhitespaceHandlingSettings
	{
		private const string WhitespaceSettingName = "Xml_WSProcessor_WhitespaceSetting";
		private const string NormalizeAttributeValueSettingName = "Xml_WSProcessor_NormalizeTags";

		public override void Read( IValueGetter valueGetter )
		{
			WhitespaceSetting = valueGetter.GetValue( WhitespaceSettingName, XmlWhitespaceHandlingSettings.
				DefaultWhitespaceSetting );
			// If the old key is absent, the property keeps whatever value it already holds rather
			// than a fixed default.
			NormalizeAttributeValue = valueGetter.GetValue( NormalizeAttributeValueSettingName, NormalizeAttributeValue );
		}
	}
}
