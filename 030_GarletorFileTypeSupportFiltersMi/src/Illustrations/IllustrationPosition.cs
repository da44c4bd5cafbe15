using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations
{
    /// <summary>
    /// Where an illustration sits: its offsets and extents (in the part's units, English Metric
    /// Units for DrawingML) and, where it is aligned rather than placed, its alignment.
    /// </summary>
    internal class IllustrationPosition
    {
        public long Horizontal { get; set; }

        public long Vertical { get; set; }

        public long Width { get; set; }

        public long Height { get; set; }

        public IllustrationAlignment? HorizontalAlign { get; set; }

        public IllustrationAlignment? VerticalAlign { get; set; }
    }
}
