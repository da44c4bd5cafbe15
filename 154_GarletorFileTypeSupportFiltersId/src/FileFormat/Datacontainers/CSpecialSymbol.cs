using Garletor.FileTypeSupport.Filters.Idml.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// Model class to store information about a special InDesign symbol that has been imported via RTF import
    /// </summary>
    public class CSpecialSymbol : AItemReference
    {
        /// <summary>
        /// Special symbols are plain item references with no visitor hook or page item type of
        /// their own.
        /// </summary>
        public CSpecialSymbol(StringDeduplicator deduplicator)
            : base(deduplicator)
        {
        }
    }
}
