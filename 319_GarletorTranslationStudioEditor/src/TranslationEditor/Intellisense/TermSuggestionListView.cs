/*
 * Paints each term suggestion in the list. When the suggestion carries a recognition hit that lies
 * within one text node, the base painting takes the left half of the row and the recognised source
 * text takes the right half. Otherwise the base painting fills the whole row. The source font and
 * colours can be set from outside, and the font starts as the list's own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.DesktopEditor.EditorApi;
using Garletor.ProjectApi.Translation.Api;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    /// <summary>
    /// The suggestion list of term suggestions: each term, and after it, in the source font and colours, the source
    /// text it was recognised in.
    /// </summary>
    public class TermSuggestionListView : SuggestionListView
    {
        public TermSuggestionListView(List<SuggestionData> suggestionData) : base(suggestionData)
        {
            SourceFont = Font;
            SourceForeColor = SystemColors.GrayText;
            SourceBackColor = SystemColors.Window;
        }

        public Font SourceFont { get; set; }

        public Color SourceForeColor { get; set; }

        public Color SourceBackColor { get; set; }

        protected override void PaintItem(Graphics graphics, SuggestionData item, Rectangle bounds, bool selected)
        {
            var source = SourceText(item);
            if (string.IsNullOrEmpty(source))
            {
                base.PaintItem(graphics, item, bounds, selected);
                return;
            }
            // The source side gets whatever the halving leaves over. For a width of 301, the base
            // paints 150 pixels and the source gets 151, so no pixel column is lost.
            var half = bounds.Width / 2;
            base.PaintItem(graphics, item, new Rectangle(bounds.Left, bounds.Top, half, bounds.Height), selected);
            var sourceBounds = new Rectangle(bounds.Left + half, bounds.Top, bounds.Width - half, bounds.Height);
            // A selected row gets no source background fill here, and its source text takes the
            // highlight text colour instead.
            if (!selected)
            {
                using (var brush = new SolidBrush(SourceBackColor))
                {
                    graphics.FillRectangle(brush, sourceBounds);
                }
            }
            // EndEllipsis cuts long source text with an ellipsis, and NoPrefix keeps an ampersand
            // from being drawn as a mnemonic underline.
            TextRenderer.DrawText(graphics, source, SourceFont ?? Font, sourceBounds, selected ? SystemColors.HighlightText : SourceForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }

        /// <summary>
        /// The source text of a term suggestion's recognition hit, where it lies in one text node.
        /// </summary>
        private static string SourceText(SuggestionData item)
        {
            var range = (item as ITermbaseSuggestionData)?.TermRecognitionHitInfo?.Range;
            // Only a hit whose first and last positions share one text node gives text. A hit
            // across nodes gives null, so the item paints as a plain one.
            if (range?.First?.Node is ITextNode text && ReferenceEquals(range.Last?.Node, text))
            {
                var value = text.Text.Properties.Text;
                // The offsets are clamped to the text's length, and the end is kept at or after
                // the start, so Substring cannot throw. For "abc" with offsets 2 and 9, the result
                // is "c"; with offsets 2 and 1, it is empty.
                var start = (int)Math.Min(range.First.TextOffset, value.Length);
                var end = (int)Math.Min(Math.Max(range.Last.TextOffset, start), value.Length);
                return value.Substring(start, end - start);
            }
            return null;
        }
    }
}
