/*
 * Throttles statistics calculation per file by recording in the process-wide MemoryCache.Default
 * when it was last requested. Callers check ShouldCallCalculateStatistics first and record a call
 * with SetCacheValueForCalculateStatistics. A file becomes eligible again once the configured
 * number of seconds has passed.
 */
using System;
using System.Runtime.Caching;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations
{
    public class UpdateConfirmationStatisticsHelper : IUpdateConfirmationStatisticsHelper
    {
        private readonly string _key;
        private readonly int _timeSpanSeconds;

        public UpdateConfirmationStatisticsHelper()
        {
            _key = Constants.CalculateStatisticsLastCallTimeKey;
            _timeSpanSeconds = Constants.CalculateStatisticsLastCallTimeSpanSeconds;
        }
        public void SetCacheValueForCalculateStatistics(string fileId)
        {
            var key = GetFileKey(fileId);
            // The indexer stores the value with no expiration, so an entry stays until the cache
            // evicts it under memory pressure.
            MemoryCache.Default[key] = DateTime.Now;
        }
        public bool ShouldCallCalculateStatistics(string fileId)
        {
            var key = GetFileKey(fileId);
            var lastCallTime = MemoryCache.Default[key] as DateTime?;

            if (lastCallTime.HasValue)
            {
                // Example with a 30-second span: after a last call at 10:00:00 this returns false
                // until 10:00:30 and true after that. A file with no entry always returns true.
                return lastCallTime.Value.AddSeconds(_timeSpanSeconds) < DateTime.Now;
            }

            return true;
        }

        private string GetFileKey(string id)
        {
            // Prefixing the shared key gives each file its own cache slot, e.g. key "_" file id.
            return _key + "_" + id;
        }
    }
}
