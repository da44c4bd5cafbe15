/*
 * Holds everything looked up in advance for one source segment: cascade messages, metadata, merged
 * segment and subsegment lookup results, term recognition hits and a completion flag.
 */
using System.Collections.Generic;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.Translation.Terminology;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Translation
{
    internal class PrefetchResultsUnit:IPrefetchResultsUnit
    {
        public List<CascadeMessage> CascadeMessages { get; private set; }
        public Dictionary<string, object> MetaData { get; private set; }
        public SegmentAndSubsegmentSearchResultsMerged LookupResults { get; set; }
        public IList<TermRecognitionHitInfo> TermRecognitionHits { get; set; }
        public bool IsTranslationCompleted { get; set; }
        public string SourceSegmentValue { get; private set; }

        /// <summary>
        /// Every collection starts empty, so readers can iterate without null checks. Only the
        /// lookup results and term hits can be replaced later; the message list and metadata
        /// dictionary stay the same instances.
        /// </summary>
        public PrefetchResultsUnit(string sourceSegmentValue)
        {
            CascadeMessages = new List<CascadeMessage>();
            MetaData = new Dictionary<string, object>();
            LookupResults = new SegmentAndSubsegmentSearchResultsMerged();
            TermRecognitionHits = new List<TermRecognitionHitInfo>();
            SourceSegmentValue = sourceSegmentValue;
        }
    }
}
