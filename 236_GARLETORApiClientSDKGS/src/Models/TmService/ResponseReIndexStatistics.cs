/*
 * Reindex statistics made up of a date, a duration as text and the count of processed units.
 */
using System;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class ResponseReIndexStatistics
    {
        public DateTime ReIndexDate { get; set; }

        public string Duration { get; set; }

        public int ProcessedTus { get; set; }
    }
}
