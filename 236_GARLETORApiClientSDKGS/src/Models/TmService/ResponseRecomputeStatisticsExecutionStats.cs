/*
 * Recompute statistics made up of a date, a duration as text and the total unit count.
 */
using System;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class ResponseRecomputeStatisticsExecutionStats
    {
        public DateTime RecomputeDate { get; set; }

        public string Duration { get; set; }

        public int TotalTus { get; set; }
    }
}
