using Garletor.FileTypeSupport.Filters.Idml.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// An item that stands for something kept elsewhere in the package (a destination, a symbol, a building block), in
    /// the text by reference only.
    /// </summary>
    public abstract class AItemReference : AItem
    {
        protected AItemReference(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        /// <summary>The Self of what the item refers to.</summary>
        public string ReferenceId { get; set; }
    }
}
