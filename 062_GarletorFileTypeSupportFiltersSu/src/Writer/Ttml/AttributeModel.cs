/*
 * Plain data holder for an attribute's local name, prefix, value and namespace URI; nothing here
 * validates or fills them.
 */
namespace Garletor.FileTypeSupport.Filters.Subtitles.Writer.Ttml
{
    public class AttributeModel
    {
        public string LocalName { get; set; }
        public string Prefix { get; set; }
        public string Value { get; set; }
        public string NamespaceUri { get; set; }
    }
}
