using Garletor.FileTypeSupport.Filters.PO.Settings;
using Garletor.FileTypeSupport.Filters.Processors;

namespace Garletor.FileTypeSupport.Filters.PO
{
    /// <summary>
    /// Turns the markup and placeholders the PO settings' rules match into tags, in the fields the
    /// parser marks.
    /// </summary>
    internal class EmbeddedContentProcessor : RegexEmbeddedBilingualProcessor
    {
        public EmbeddedContentProcessor() : base(new EmbeddedContentProcessorSettings())
        {
        }
    }
}
