/*
 * Names of numbering elements and attributes, plus placeholder strings for list level text.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
    static internal class NumberingConstants
    {
        public const string NumberingTag = "numbering";
        public const string AbstractNumberingTag = "abstractNum";
        public const string LevelTag = "lvl";
        public const string AbstractNumberIdAttribute = "w:abstractNumId";
        public const string LevelIdAttribute = "w:ilvl";
        public const string LevelTextTag = "lvlText";
        public const string NumberDefinitionTag = "num";
        public const string NumberingIdAttribute = "w:numId";
        public const string AbstractNumIdTag = "abstractNumId";
        public const string LevelOverrideTag = "lvlOverride";
        public const string LevelPictureIdTag = "lvlPicBulletId";
        public const string LevelFormatTag = "numFmt";
        public const string BulletFormat = "bullet";

        public const string NumberPropertiesTag = "numPr";
        public const string NumberIdTag = "numId";
        public const string IndentationLevelTag = "ilvl";

        /// <summary>
        /// A format string with one slot: string.Format(PlaceholderTag, 2) gives &lt;lvlIndex
        /// value="2"/&gt;. PlaceholderName is its element name.
        /// </summary>
        public const string PlaceholderTag = "<lvlIndex value=\"{0}\"/>";
        public const string PlaceholderName = "lvlIndex";

        /// <summary>
        /// LvlTextTagStart + text + LvlTextTagEnd builds a self-closing element. For example, "%1."
        /// becomes &lt;w:lvlText w:val="%1."/&gt;.
        /// </summary>
        public const string LvlTextTagStart = "<w:lvlText w:val=\"";
        public const string LvlTextTagEnd = "\"/>";
    }
}
