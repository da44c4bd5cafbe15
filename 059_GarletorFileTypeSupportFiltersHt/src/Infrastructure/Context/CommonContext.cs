using Garletor.FileTypeSupport.Filters.Html.Settings.EmbeddedContent;

namespace Garletor.FileTypeSupport.Filters.Html.Infrastructure.Context
{
    /// <summary>
    /// What parser and writer routes share: the embedded content settings of the file type.
    /// </summary>
    internal class CommonContext
    {
        public EmbeddedContentSettings EmbeddedContentSettings { get; set; }
    }
}
