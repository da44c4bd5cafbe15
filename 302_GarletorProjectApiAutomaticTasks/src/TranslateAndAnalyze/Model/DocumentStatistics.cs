/*
 * Per-document statistics made of a total, internal and cross-document repetition counts, and
 * detailed slices. Everything except Total starts as an empty instance, so only Total is null
 * until it is set.
 */
using System.Collections.Generic;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model
{
    public class DocumentStatistics
    {
        public int DocumentId { get; set; }
        public CountData Total { get; set; }
        public CountData DocumentRepetitions { get; set; } = new CountData();
        public CountData CrossDocumentRepetitions { get; set; } = new CountData();
        public List<DetailedDocumentStatistics> DetailedDocumentStatistics { get; set; } =
            new List<DetailedDocumentStatistics>();
    }
}
