/*
 * Detection settings for RESX: after the base defaults are restored, "root" is added to the
 * accepted root element names.
 */
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Resx.Settings
{
    public class ResxFileTypeDetectionSettings : FileTypeDetectionSettings
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            this.RootElementNames.Add("root");
        }

        protected override FileTypeDetectionSettings GetDefaultFileTypeDetectionSettings()
        {
            return new ResxFileTypeDetectionSettings();
        }
    }
}
