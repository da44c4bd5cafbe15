using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Html.Settings.Preview
{
    /// <summary>
    /// The settings group of the HTML preview. The preview's own settings (output folder, archive
    /// of dependency files) are kept by <see cref="Html.Preview.Html.DependencyFilesOnlyPreviewSettings"/>;
    /// this group holds nothing of its own.
    /// </summary>
    public class PreviewSettings : FileTypeSettingsBase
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
