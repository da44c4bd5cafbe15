using System;

namespace Garletor.FileTypeSupport.Native.RegEx
{
    /// <summary>
    /// An inline pattern of the regular expression file type: text its opening expression matches becomes a placeholder
    /// tag, or, for a pair, the start tag of a tag pair that ends at the next match of its closing expression. The text
    /// between the two tags of a pair is locked when it is not translatable.
    /// </summary>
    [Serializable]
    public class InlineRule
    {
        public enum TagTypeOption
        {
            Placeholder,
            Pair
        }

        public InlineRule()
        {
            TagType = TagTypeOption.Placeholder;
            OpeningDef = string.Empty;
            ClosingDef = string.Empty;
            IsContentTranslatable = true;
        }

        public TagTypeOption TagType { get; set; }

        /// <summary>
        /// The expression of a placeholder, or of the start tag of a pair.
        /// </summary>
        public string OpeningDef { get; set; }

        /// <summary>
        /// The expression of the end tag of a pair; empty for a placeholder.
        /// </summary>
        public string ClosingDef { get; set; }

        public bool IsContentTranslatable { get; set; }
    }
}
