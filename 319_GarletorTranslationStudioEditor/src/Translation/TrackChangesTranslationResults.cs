/*
 * Carries track-changes outcomes: whether a delete change should be applied, and an exact match
 * from rejected changes.
 */
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Editor.Translation
{
    public class TrackChangesTranslationResults
    {
        public const string MetaKey = "TrackChangesTranslationResults";

        public bool ApplyDeleteTrackChange { get; set; }

        public SearchResult ExactMatchFromTrackChangesRejected { get; set; }
    }
}
