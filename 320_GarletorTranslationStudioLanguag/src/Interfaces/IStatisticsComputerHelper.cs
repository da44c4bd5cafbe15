/*
 * Updates statistics results from one input object that bundles the needed data.
 */
using Garletor.TranslationStudio.LanguageCloud.Statistics;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface IStatisticsComputerHelper
    {
        void UpdateResults(UpdateResultsInput updateResultsInput);
    }
}
