/*
 * Detection settings for DITA. The defaults are the base defaults plus eight root element names
 * covering topic types, maps, the dita wrapper and subjectScheme.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Dita.Settings
{
    public class DitaFileTypeDetectionSettings : FileTypeDetectionSettings
    {
        public override void ResetToDefaults()
        {
            // The base reset runs first, and the DITA names are appended afterwards on top of
            // whatever the base sets up.
            base.ResetToDefaults();

            RootElementNames.Add("concept");
            RootElementNames.Add("reference");
            RootElementNames.Add("task");
            RootElementNames.Add("topic");
            RootElementNames.Add("faq");
            RootElementNames.Add("dita");
            RootElementNames.Add("map");
            RootElementNames.Add("subjectScheme");
        }

        protected override FileTypeDetectionSettings GetDefaultFileTypeDetectionSettings()
        {
            return new DitaFileTypeDetectionSettings();
        }
    }
}
