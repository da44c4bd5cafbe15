using Garletor.FileTypeSupport.Filters.Idml.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A named formatting resource of the document: a style or a swatch, found by its Self.
    /// </summary>
    public abstract class AFormatingStyle : AItem
    {
        protected AFormatingStyle(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }
    }
}
