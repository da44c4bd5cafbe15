using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Settings
{
    /// <summary>
    /// The parser rules of the Author-it file type, from its default settings.
    /// </summary>
    public class AuthorItParserSettings : XmlParserSettings
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            var bundle = new AuthorItDefaultSettings().GetDefaultSettingsBundle(AuthorItConstants.FileTypeDefinitionId);
            PopulateFromSettingsBundle(bundle, AuthorItConstants.FileTypeDefinitionId);
        }

        protected override XmlParserSettings GetDefaultXmlParserSettings() => new AuthorItParserSettings();
    }
}
