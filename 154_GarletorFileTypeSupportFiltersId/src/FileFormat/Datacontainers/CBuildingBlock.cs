/*
 * Declares a reference item type that only passes the string deduplicator on to its base.
 */
using Garletor.FileTypeSupport.Filters.Idml.Common;
namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    public class CBuildingBlock : AItemReference
    {
        public CBuildingBlock(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }
    }
}
