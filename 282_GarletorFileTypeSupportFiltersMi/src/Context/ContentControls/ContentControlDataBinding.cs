/*
 * Holds two strings, XPath and StoreItemId, describing a content control's data binding.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls
{
    internal class ContentControlDataBinding
    {
        public string XPath { get; set; }
        public string StoreItemId { get; set; }
    }
}
