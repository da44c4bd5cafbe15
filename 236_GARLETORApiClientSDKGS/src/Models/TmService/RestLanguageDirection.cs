/*
 * One source-to-target language direction with its translation unit count. The sizes and dates of
 * the last recompute and the last re-index are nullable, so they may be absent.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using System;

    public class RestLanguageDirection
    {
        public Guid LanguageDirectionId { get; set; }
        public string Source { get; set; }
        public string Target { get; set; }
        public int? LastRecomputeSize { get; set; }
        public DateTime? LastRecomputeDate { get; set; }
        public int? LastReIndexSize { get; set; }
        public DateTime? LastReIndexDate { get; set; }
        public int TuCount { get; set; }
    }
}
