using Garletor.Core.Globalization;

namespace Garletor.Utilities.SDLXLIFFConvertor.WinUI
{
    /// <summary>
    /// How a conversion runs: when a bilingual file is updated from an exported one, which segments get the
    /// new content and which new status they get.
    /// </summary>
    public class GeneratorSettings
    {
        public enum UpdateSegmentMode
        {
            ImportUpdateTrackedSegments,
            ImportUpdateAllSegments
        }

        public UpdateSegmentMode ImportUpdateSegmentMode { get; set; }

        public bool UpdateSegmentStatusTracked { get; set; }

        public bool UpdateSegmentStatusNoTracked { get; set; }

        public ConfirmationLevel NewSegmentStatusTrackedChanges { get; set; }

        public ConfirmationLevel NewSegmentStatusAll { get; set; }
    }
}
