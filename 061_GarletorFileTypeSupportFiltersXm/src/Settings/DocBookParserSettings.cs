using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.DocBook.Settings
{
    public class DocBookParserSettings : XmlParserSettings
    {
        public override void ResetToDefaults()
        {
            // Type defaults come first, then values from the embedded default bundle override
            // them; the reverse order would lose the bundle values.
            base.ResetToDefaults();

            // set defaults other than type defaults
            DocBookDefaultSettings dds = new DocBookDefaultSettings();
            // The constant definition id always matches in GetDefaultSettingsBundle, so this never
            // receives a null bundle.
            var defaultBundle = dds.GetDefaultSettingsBundle(DocBookConstants.FileTypeDefinitionId);
            PopulateFromSettingsBundle(defaultBundle, DocBookConstants.FileTypeDefinitionId);
        }

        /// <summary>
        /// Return a set of settings that defines the default behaviour of the 
        /// <see cref="XmlParserSettings"/> class for this filter.
        /// </summary>
        /// <returns>
        /// An <see cref="XmlParserSettings"/> instance which has the default values
        /// for this filter properties.
        /// </returns>
        protected override XmlParserSettings GetDefaultXmlParserSettings()
        {
            return new DocBookParserSettings();
        }
    }
}
