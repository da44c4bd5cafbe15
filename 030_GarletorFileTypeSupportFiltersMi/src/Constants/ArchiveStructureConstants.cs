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

        /// <summary>
        /// Parts of a Word package as the Word filter names them (with Windows separators, as in
        /// its part metadata).
        /// </summary>
        public const string WordPath = "word\\";
        public const string StylesPath = "word\\styles.xml";
        public const string CommentsPath = "word\\comments.xml";
        public const string NumberingPath = "word\\numbering.xml";
        public const string DiagramsRelationshipPath = "diagrams\\_rels\\";
    }
}
