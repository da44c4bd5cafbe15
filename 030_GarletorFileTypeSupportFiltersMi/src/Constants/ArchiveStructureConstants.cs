using System.IO;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants
{
    /// <summary>
    /// Paths of an extracted package that the Office filters share, relative to the package root
    /// and joined with the separator of the system the package is extracted on.
    /// </summary>
    internal static class ArchiveStructureConstants
    {
        /// <summary>
        /// Relationships of the package root.
        /// </summary>
        public static readonly string RelationshipDocument = Path.Combine("_rels", ".rels");
    }
}
