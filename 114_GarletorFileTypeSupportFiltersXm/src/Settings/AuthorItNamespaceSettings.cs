using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Settings
{
    /// <summary>
    /// The namespace mapping of the Author-it file type: its rules name elements by their local names, so the
    /// document's own declarations are kept and no prefix is added.
    /// </summary>
    public class AuthorItNamespaceSettings : XmlNamespaceSettings
    {
    }
}
