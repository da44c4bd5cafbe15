using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Settings
{
    /// <summary>
    /// The embedded content settings of the Author-it file type; embedded content is not processed unless the
    /// user asks for it.
    /// </summary>
    public class AuthorItEmbeddedContentSettings : EmbeddedContentProcessingSettings
    {
        protected override EmbeddedContentProcessingSettings GetDefaultEmbeddedContentProcessingSettings() => new AuthorItEmbeddedContentSettings();
    }
}
