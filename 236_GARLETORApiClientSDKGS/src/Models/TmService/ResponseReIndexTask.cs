/*
 * Holds the state of one re-index run on a translation memory: its id, the memory's id, status
 * text, details, statistics and creation time.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using System;

    public class ResponseReIndexTask
    {
        public Guid Id { get; set; }
        public Guid TranslationMemoryId { get; set; }
        public string Status { get; set; }
        public string Details { get; set; }
        public ResponseReIndexStatistics Statistics { get; set; }
        public DateTime CreatedOn { get; set; }
    }
}
