/*
 * Extends XML file type detection with DocBook by adding ten DocBook element names to the root
 * element names on top of the base defaults.
 */
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.DocBook.Settings
{

    public class DocBookFileTypeDetectionSettings : FileTypeDetectionSettings
    {
        public override void ResetToDefaults()
        {
            // Runs first, so the names below are added after whatever the base defaults put in
            // place.
            base.ResetToDefaults();

            RootElementNames.Add("partintro");
            RootElementNames.Add("appendix");
            RootElementNames.Add("book");
            RootElementNames.Add("preface");
            RootElementNames.Add("colophon");
            RootElementNames.Add("glossary");
            RootElementNames.Add("chapter");
            RootElementNames.Add("article");
            RootElementNames.Add("reference");
            RootElementNames.Add("bibliography");
        }

        /// <summary>
        /// The default template is this DocBook subclass, not the plain detection settings type.
        /// </summary>
        protected override FileTypeDetectionSettings GetDefaultFileTypeDetectionSettings()
        {
            return new DocBookFileTypeDetectionSettings();
        }
    }
}
