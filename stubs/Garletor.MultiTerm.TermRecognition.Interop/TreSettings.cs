// Stand-in for the term recognition engine's interop (a native host that isn't here): TreSettings, the engine's
// scoring settings.
namespace Garletor.MultiTerm.TermRecognition.Interop
{
    public interface TreSettings
    {
        double InsertionPenalty { get; set; }

        double InsertionCountFactor { get; set; }

        double InsertionSizeFactor { get; set; }

        double LengthPenalty { get; set; }

        double PunctuationPenalty { get; set; }

        double SplitPenalty { get; set; }

        double SwapPenalty { get; set; }

        int MinMatch { get; set; }

        int SearchDepth { get; set; }

        short SearchSplitTerms { get; set; }

        int RepetitionThreshold { get; set; }
    }
}
