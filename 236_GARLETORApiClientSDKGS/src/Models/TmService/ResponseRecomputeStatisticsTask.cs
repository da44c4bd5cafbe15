/*
 * A statistics recompute task with its ids, status, details, execution statistics and creation
 * time.
 */
using System;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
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
}
