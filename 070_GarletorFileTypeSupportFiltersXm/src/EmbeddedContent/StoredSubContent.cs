/*
 * Holds a piece of embedded content together with the processor id it is meant for.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent
{
    public class StoredSubContent
    {
        public string Content { get; set; }
        public string EmbeddedContentProcessorId { get; set; }
    }
}
