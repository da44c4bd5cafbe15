/*
 * Merges a list of analysis statistics into one compound statistics object, and turns a statistics
 * object into display models for a chosen unit and format.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Statistics;
using MideLix.ProjectManagement.UI.Model.Statistics;

namespace MideLix.ProjectManagement.UI.Interfaces;

public interface IAnalysisStatisticModelsProvider
{
    IAnalysisStatistics CreateCompoundAnalysisStatistics(IList<IAnalysisStatistics> analysisStatistics);

    List<AnalysisStatisticModel> GetAnalysisStatisticModels(IAnalysisStatistics statistic, DisplayUnit displayUnit,
        DisplayFormat displayFormat);
}
