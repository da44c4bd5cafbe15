/*
 * Holds a content control's data binding as three plain strings.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls
{
    internal class ContentControlDataBinding
    {
        public string XPath { get; set; }
        public string StoreItemId { get; set; }
        public string PrefixMappings { get; set; }
    }
}
