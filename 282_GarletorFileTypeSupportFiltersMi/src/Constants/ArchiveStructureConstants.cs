/*
 * Names and relative paths of parts inside a Word package archive, written with backslash
 * separators as they appear once the archive is extracted to disk.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
    internal static class ArchiveStructureConstants
    {
        #region file names

        public const string DocumentFileName = "document.xml";
        public const string CommentsFileName = "comments.xml";
        public const string EndnotesFileName = "endnotes.xml";
        public const string FootnotesFileName = "footnotes.xml";
        /// <summary>
        /// Relationship file name; RelsPath plus this value gives RelationshipDocument,
        /// "_rels\\.rels".
        /// </summary>
        public const string RelationshipFileName = ".rels";

        #endregion

        #region archive paths

        public const string WordPath = "word\\";
        public const string RelsPath = "_rels\\";
        public const string DocPropsPath = "docProps\\";
        public const string DiagramsPath = "diagrams\\";
        #endregion

        #region extracted paths

        public const string DocumentPath = "word\\document.xml";
        public const string StylesPath = "word\\styles.xml";
        public const string ThemePath = "word\\theme\\theme1.xml";
        public const string SettingsPath = "word\\settings.xml";
        public const string CommentsPath = "word\\comments.xml";
        public const string EndnotesPath = "word\\endnotes.xml";
        public const string FootnotesPath = "word\\footnotes.xml";
        /// <summary>
        /// A folder prefix, not a file: appending DocumentRelsFileName gives
        /// "word\\_rels\\document.xml.rels".
        /// </summary>
        public const string WordRelationshipPath = "word\\_rels\\";
        public const string CorePath = "docProps\\core.xml";
        public const string DiagramsRelationshipPath = "diagrams\\_rels\\";
        public const string DocumentRelsFileName = "document.xml.rels";

        #endregion

        #region original file paths

        /// <summary>
        /// Package-level parts that sit at the archive root rather than under the word folder.
        /// </summary>
        public const string ContentTypesDocument = "[Content_Types].xml";
        public const string RelationshipDocument = "_rels\\.rels";

        #endregion
    }
}
