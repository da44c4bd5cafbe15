/*
 * Holds the start and end of a text selection as plain settable values, each end given by a level,
 * a text offset and two end-position flags, plus a string label constant for every property.
 */
namespace Garletor.TranslationStudio.Editor.TQA
{
    public class SelectionProperties
    {
        #region CONSTANTS
        /// <summary>
        /// Each label is its property name with the underscore turned into a dot, so From_Level
        /// pairs with "From.Level".
        /// </summary>
        public const string From_Level_Label = "From.Level";
        public const string From_TextOffset_Label = "From.TextOffset";
        public const string From_AtEndTag_Label = "From.AtEndTag";
        public const string From_AtEndSegment_Label = "From.AtEndSegment";

        public const string UpTo_Level_Label = "UpTo.Level";
        public const string UpTo_TextOffset_Label = "UpTo.TextOffset";
        public const string UpTo_AtEndTag_Label = "UpTo.AtEndTag";
        public const string UpTo_AtEndSegment_Label = "UpTo.AtEndSegment";
        #endregion

        /// <summary>
        /// Every level and offset starts at -1 and every flag at false, so a new instance holds no
        /// position until the From and UpTo values are assigned.
        /// </summary>
        public SelectionProperties()
        {
            From_Level = -1;
            From_TextOffset = -1;
            From_AtEndTag = false;
            From_AtEndSegment = false;

            UpTo_Level = -1;
            UpTo_TextOffset = -1;
            UpTo_AtEndTag = false;
            UpTo_AtEndSegment = false;
        }


        public int From_Level { get; set; }
        public int From_TextOffset { get; set; }

        public int UpTo_Level { get; set; }
        public int UpTo_TextOffset { get; set; }


        public bool UpTo_AtEndTag { get; set; }

        public bool UpTo_AtEndSegment { get; set; }

        public bool From_AtEndTag { get; set; }

        public bool From_AtEndSegment { get; set; }


    }
}
