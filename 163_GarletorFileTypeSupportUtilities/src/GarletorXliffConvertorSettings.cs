using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor
{
    /// <summary>
    /// Settings of the conversion between a bilingual file and its review document: where and how the document is
    /// written (with the ARGB colours that mark the match of each segment), and which segment statuses an import of
    /// the reviewed document sets.
    /// </summary>
    public class GarletorXliffConvertorSettings
    {
        public enum UpdateSegmentMode
        {
            /// <summary>
            /// Only segments whose target the review changed get a new status.
            /// </summary>
            HasTarget,

            /// <summary>
            /// Unchanged segments may get a new status too.
            /// </summary>
            All
        }

        public string OutputFilePath { get; set; }

        public LayoutType.TableType TableLayoutType { get; set; }

        /// <summary>
        /// Whether the document has a column with the comments of each segment.
        /// </summary>
        public bool ExtractComments { get; set; }

        public int PerfectMatchColor { get; set; }

        public int ContextMatchColor { get; set; }

        public int ExactMatchColor { get; set; }

        public int FuzzyMatchColor { get; set; }

        public int NoMatchColor { get; set; }

        public UpdateSegmentMode ImportUpdateSegmentMode { get; set; }

        public bool UpdateSegmentStatusChanged { get; set; }

        public ConfirmationLevel NewSegmentStatusChanged { get; set; }

        public bool UpdateSegmentStatusNotChanged { get; set; }

        public ConfirmationLevel NewSegmentStatusAll { get; set; }
    }
}
