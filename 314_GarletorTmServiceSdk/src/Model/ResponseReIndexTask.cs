/*
 * Describes a re-index task of a translation memory: its ids, status, details, creation time and
 * statistics. The statistics give the re-index date, the duration as a string and the number of
 * processed TUs.
 */
using System;

namespace Garletor.TmService.Sdk.Model
{
    public class ResponseReIndexTask
    {
        public Guid Id { get; set; }
        public Guid TranslationMemoryId { get; set; }
        public string Status { get; set; }
        public string Details { get; set; }
        public ResponseReIndexStatistics Statistics { get; set; }
        public DateTime CreatedOn { get; set; }
    }

    public class ResponseReIndexStatistics
    {
        public DateTime ReIndexDate { get; set; }
        public String Duration { get; set; }

        public int ProcessedTus { get; set; } 
    }
}
