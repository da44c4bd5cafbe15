/*
 * Declares the per-segment holder for prefetched results: cascade messages, metadata, merged
 * segment and subsegment lookup results, term recognition hits, a completion flag and the source
 * segment text.
 */
using System.Collections.Generic;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.Translation.Terminology;

namespace Garletor.TranslationStudio.Api.Editor
{
    public interface IPrefetchResultsUnit
    {
        List<CascadeMessage> CascadeMessages { get; }

        Dictionary<string, object> MetaData { get; }

        SegmentAndSubsegmentSearchResultsMerged LookupResults { get; set; }

        IList<TermRecognitionHitInfo> TermRecognitionHits { get; set; }

        bool IsTranslationCompleted { get; set; }

        string SourceSegmentValue { get; }
    }
}
