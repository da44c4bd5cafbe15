using DocumentFormat.OpenXml.Wordprocessing;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Entities
{
    /// <summary>
    /// A part of a sentence: text with the run properties it is written with (null: the sentence's own), or an inline
    /// tag that stands for original elements of the paragraph (fields, hyperlinks, bookmarks, objects), found again by
    /// their paths.
    /// </summary>
    public class TextPart
    {
        private TextPart()
        {
        }

        public TextUnitType Type { get; private set; }

        public string Text { get; private set; }

        public RunProperties RunProperties { get; private set; }

        /// <summary>
        /// True when <see cref="RunProperties"/> add to the sentence's own run properties (formatting the translator
        /// added) rather than replace them.
        /// </summary>
        public bool MergeWithOwnRunProperties { get; private set; }

        /// <summary>
        /// The tag content of an inline tag.
        /// </summary>
        public string TagContent { get; private set; }

        /// <summary>
        /// The path of the first original element an inline tag stands for.
        /// </summary>
        public string SourceStartPath { get; private set; }

        /// <summary>
        /// The path of the last original element an inline tag stands for.
        /// </summary>
        public string SourceEndPath { get; private set; }

        public static TextPart CreateText(string text, RunProperties runProperties, bool mergeWithOwnRunProperties = false)
        {
            return new TextPart { Type = TextUnitType.Text, Text = text, RunProperties = runProperties, MergeWithOwnRunProperties = mergeWithOwnRunProperties };
        }

        public static TextPart CreateInlineTag(string displayText, string tagContent, string sourceStartPath, string sourceEndPath)
        {
            return new TextPart
            {
                Type = TextUnitType.InlineTag,
                Text = displayText,
                TagContent = tagContent,
                SourceStartPath = sourceStartPath,
                SourceEndPath = sourceEndPath ?? sourceStartPath
            };
        }
    }
}
