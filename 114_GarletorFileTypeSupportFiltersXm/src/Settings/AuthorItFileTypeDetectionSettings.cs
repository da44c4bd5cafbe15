using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Settings
{
    /// <summary>
    /// An Author-it XML file has the root element AuthorIT.
    /// </summary>
    public class AuthorItFileTypeDetectionSettings : FileTypeDetectionSettings
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            RootElementNames.Add("AuthorIT");
        }

        protected override FileTypeDetectionSettings GetDefaultFileTypeDetectionSettings() => new AuthorItFileTypeDetectionSettings();
    }
}
