/*
 * Builds the string key for a term-match cache entry from tenant, segment text, search type and
 * those fuzzy settings the search type uses.
 */
using Garletor.LanguageCloud.TerminologyProvider.Model;

namespace Garletor.LanguageCloud.TerminologyProvider.Configs
{
    public class TermMatchCacheParameters
    {
        public string TenantId { get; }
        public SearchType SearchType { get; }

        private readonly string _segmentText;
        private readonly int _distance;
        private readonly int _minScore;
        private readonly int _similarity;

        public TermMatchCacheParameters(string tenantId, string segmentText, SearchType searchType, FuzzySettings settings)
        {
            TenantId = tenantId;
            SearchType = searchType;
            _segmentText = segmentText;
            _distance = settings.Slop;
            _minScore = settings.MinimumScore;
            _similarity = settings.Similarity;
        }

        /// <summary>
        /// Each search type keys only on the fields it uses, so NORMAL ignores fuzzy settings; for
        /// example, tenant "t1", minimum score 70, slop 2 and text "abc" under FUZZY give
        /// "t1:70:2:abc". The text comes last, and unknown search types give null.
        /// </summary>
        public string BuildKey()
        {
            switch (SearchType)
            {
                case SearchType.NORMAL:
                    return $"{TenantId}:{_segmentText}";
                case SearchType.FUZZY:
                    return $"{TenantId}:{_minScore}:{_distance}:{_segmentText}";
                case SearchType.FUZZY_TRI:
                    return $"{TenantId}:{_minScore}:{_distance}:{_similarity}:{_segmentText}";
                default:
                    return null;
            }
        }
    }
}
