// Stand-in for the terminology engine's catalog interop: CatalogUsabilityTypes, the catalog's own names for a catalog
// object's usability (ICatalogObject.Usability), given as the engine's usability values.
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Catalog.Interop
{
    public static class CatalogUsabilityTypes
    {
        /// <summary>An object the catalog counts but that can't be used or edited.</summary>
        public const mtObjectUsability catUsabilityCounter = mtObjectUsability.mtObjectUnusable;
        public const mtObjectUsability catUsabilityEdit = mtObjectUsability.mtObjectEditable;
        public const mtObjectUsability catUsabilityUsable = mtObjectUsability.mtObjectUsable;
    }
}
