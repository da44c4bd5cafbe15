/*
 * Markup fragments for the writer's structure tags. Some are complete tags, and others are open
 * prefixes that the caller must finish with attributes and a closing bracket.
 */
namespace Garletor.FileTypeSupport.Filters.Icml.Writer
{
    static class StructureTagDirectory
    {
        #region Constants

        public const string Break = "<br>";

        public const string ParagraphStartDefault = "<pf>";
        /// <summary>
        /// Unlike ParagraphStartDefault, this has no closing "&gt;", so attributes can follow it.
        /// </summary>
        public const string ParagraphStart = "<pf";
        public const string ParagraphEnd = "</pf>";
        public const string ParagraphWithStyleStart = "<pf style=\"";
        public const string CharacterStart = "<cf>";
        public const string CharacterEnd = "</cf>";
        public const string MetadataStart = "<metadata>";
        public const string MetadataEnd = "</metadata>";
        public const string HyperlinkStart = "<hyperlink";
        public const string HyperlinkEnd = "</hyperlink>";
        public const string ParagraphDestination = "<pardst";
        public const string HyperlinkTextDestination = "<hypdst";
        public const string CrossRef = "<xr";
        public const string BuildingBlocksStart = "<buildingblocks>";
        public const string BuildingBlocksEnd = "</buildingblocks>";
        /// <summary>
        /// The trailing space leaves room for the attributes that follow.
        /// </summary>
        public const string BuildingBlockFormat = "<buildingblock ";
        /// <summary>
        /// This is a format string for string.Format: "Note" as {0} gives &lt;buildingblock
        /// type="NoteBuildingBlock"/&gt;.
        /// </summary>
        public const string BuildingBlockFormatedWithArgument = "<buildingblock type=\"{0}BuildingBlock\"/>";
        public const string HiddenTextStart = "<hcnt>";
        public const string HiddenTextEnd = "</hcnt>";
        /// <summary>
        /// Like BuildingBlockFormat, this is an open prefix with a trailing space.
        /// </summary>
        public const string WebdingsSymbolStart = "<symbol ";

        #endregion
    }
}
