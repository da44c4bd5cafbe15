using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The settings group of what was imported with the parser rules (from a file or a schema); it holds nothing of its own.
    /// </summary>
    public class XmlImportMetadata : FileTypeSettingsBase
    {
        public override void ResetToDefaults()
        {
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
        }
    }
}
