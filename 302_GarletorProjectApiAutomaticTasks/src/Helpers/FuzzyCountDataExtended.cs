/*
 * Pairs the word counts inherited from CountDataExtended with the analysis band they belong to.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.Helpers
{
    public class FuzzyCountDataExtended : CountDataExtended, ProjectApi.IFuzzyCountDataExtended
    {
        public FuzzyCountDataExtended(ProjectApi.IAnalysisBand band)
        {
            Band = band;
        }

    

        /// <summary>
        /// Set once in the constructor and read-only after that.
        /// </summary>
        public IAnalysisBand Band { get; }
    }
}
