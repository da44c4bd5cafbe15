/*
 * Immutable result of one parse: the file's Guid, the total confirmation statistics and the
 * per-group statistics. The sequence is stored as given, so a lazy query passed in is evaluated
 * each time DocumentStatisticsData is enumerated.
 */
using Garletor.ProjectApi;
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.Statistics
{
    public class StatisticsData : IStatisticsData
    {
        public StatisticsData(Guid guid, Garletor.ProjectApi.IConfirmationStatistics confirmationStatistics, IEnumerable<Garletor.ProjectApi.IDocumentStatisticsData> documentStatisticsData)
        {
            Guid = guid;
            TotalConfirmationStatistics = confirmationStatistics;
            DocumentStatisticsData = documentStatisticsData;
        }

        public Guid Guid { get; }
        public IConfirmationStatistics TotalConfirmationStatistics { get; }
        public IEnumerable<IDocumentStatisticsData> DocumentStatisticsData { get; }
    }
}
