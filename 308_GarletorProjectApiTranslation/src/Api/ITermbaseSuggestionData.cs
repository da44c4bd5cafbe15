using Garletor.ProjectApi.Translation.Terminology;

namespace Garletor.ProjectApi.Translation.Api
{
    /// <summary>
    /// Represents one Termbase suggestion together with the corresponding
    /// recognition hit info (if it is a recognition result).
    /// </summary>
    public interface ITermbaseSuggestionData
    {
        /// <summary>
        /// The suggested translation text.
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// The suggested translation source.
        /// </summary>
        TermRecognitionHitInfo TermRecognitionHitInfo { get; set; }
    }

    /// <summary>
    /// Progress states of a termbase provider. Searches and recognition each have separate
    /// "results" and "no results" states, so an empty outcome is its own value.
    /// </summary>
    public enum TermbaseProviderStatus
    {
        NoTermbase,
        Loading,
        Loaded,
        Recognizing,
        Searching,
        SearchingResults,
        SearchingNoResults,
        RecognitionResults,
        RecognitionNoResults,
        Good,
        OnlyMonolingualMatches,
    }
}
