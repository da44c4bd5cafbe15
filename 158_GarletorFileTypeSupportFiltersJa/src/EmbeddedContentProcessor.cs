using Garletor.FileTypeSupport.Filters.Processors;

namespace Garletor.FileTypeSupport.Filters.JavaResource
{
    /// <summary>
    /// Turns the markup the embedded content rules match in values into tags.
    /// </summary>
    internal class EmbeddedContentProcessor : RegexEmbeddedBilingualProcessor
    {
        public EmbeddedContentProcessor() : base(new EmbeddedContentProcessorSettings())
        {
        }
    }
}
