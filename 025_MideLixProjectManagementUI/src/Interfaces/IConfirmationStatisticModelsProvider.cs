/*
 * Merges a list of confirmation statistics into one compound object, and turns such an object into
 * display models for a chosen format; unlike the analysis provider, no display unit is taken.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Statistics;
using MideLix.ProjectManagement.UI.Model.Statistics;

namespace MideLix.ProjectManagement.UI.Interfaces;

public interface IConfirmationStatisticModelsProvider
{
    IConfirmationStatistics CreateCompoundStatistics(IList<IConfirmationStatistics> statistics);

    List<ConfirmationStatisticModel> GetConfirmationStatisticModels(IConfirmationStatistics confirmationStatistics,
        DisplayFormat displayFormat);
}
