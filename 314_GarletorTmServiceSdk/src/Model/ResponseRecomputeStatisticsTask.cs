/*
 * Describes a recompute-statistics task of a translation memory: its ids, status, details and
 * creation time. Its execution statistics hold the recompute date, the duration kept as a string
 * and the total TU count.
 */
using System;

namespace Garletor.TmService.Sdk.Model
{
    public class ResponseRecomputeStatisticsTask
    {
        public Guid Id { get; set; }
        public Guid TranslationMemoryId { get; set; }
        public string Status { get; set; }
        public string Details { get; set; }
        public ResponseRecomputeStatisticsExecutionStats Statistics { get; set; }
        public DateTime CreatedOn { get; set; }
    }

    public class ResponseRecomputeStatisticsExecutionStats
    {
        public DateTime RecomputeDate { get; set; }
        public string Duration { get; set; }
        public int TotalTus { get; set; }
    }
}
