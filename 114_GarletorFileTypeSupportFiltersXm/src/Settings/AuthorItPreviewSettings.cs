using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Settings
{
    /// <summary>
    /// The preview settings of the Author-it file type: the style sheet and its dependency files, none by default.
    /// </summary>
    public class AuthorItPreviewSettings : PreviewSettings
    {
    }
}
