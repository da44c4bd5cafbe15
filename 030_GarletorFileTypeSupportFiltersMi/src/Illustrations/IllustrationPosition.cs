using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations
{
    /// <summary>
    /// Where an illustration sits: its offsets and extents (in the part's units, English Metric
    /// Units for DrawingML) and, where it is aligned rather than placed, its alignment.
    /// </summary>
    internal class IllustrationPosition
    {
        public IllustrationPosition()
        {
        }

        /// <summary>
        /// A copy of the position (the paragraph it is kept for is not copied).
        /// </summary>
        public IllustrationPosition(IllustrationPosition position)
        {
            Horizontal = position.Horizontal;
            Vertical = position.Vertical;
            Width = position.Width;
            Height = position.Height;
            HorizontalAlign = position.HorizontalAlign;
            VerticalAlign = position.VerticalAlign;
            InlineOrder = position.InlineOrder;
        }

        /// <summary>
        /// The place of an inline illustration among the inline illustrations of its part, from 1.
        /// </summary>
        public int InlineOrder { get; set; }

        /// <summary>
        /// The paragraph (an illustration's text) the position is kept for, in the Word filter.
        /// </summary>
        public Garletor.FileTypeSupport.Framework.BilingualApi.IParagraphUnit ParagraphUnit { get; set; }

        public long Horizontal { get; set; }

        public long Vertical { get; set; }

        public long Width { get; set; }

        public long Height { get; set; }

        public IllustrationAlignment? HorizontalAlign { get; set; }

        public IllustrationAlignment? VerticalAlign { get; set; }
    }
}
