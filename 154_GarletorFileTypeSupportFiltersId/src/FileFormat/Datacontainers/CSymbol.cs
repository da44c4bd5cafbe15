using Garletor.FileTypeSupport.Filters.Idml.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// Model class to store information about a symbol font char that has been imported via RTF import
    /// </summary>
    public class CSymbol : AItemReference
    {
        /// <summary>
        /// Symbol font characters carry no data beyond what the shared item reference base stores.
        /// </summary>
        public CSymbol(StringDeduplicator deduplicator)
            : base(deduplicator)
        {
        }
    }
}
