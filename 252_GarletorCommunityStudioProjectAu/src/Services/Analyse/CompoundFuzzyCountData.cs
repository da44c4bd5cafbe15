using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Statistics;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Analyse
{
	/// <summary>
	/// The counts of one fuzzy band added up over several analyses.
	/// </summary>
	public class CompoundFuzzyCountData : CountData, IFuzzyCountData
	{
		public CompoundFuzzyCountData(IAnalysisBand band)
		{
			Band = band;
		}

		public IAnalysisBand Band { get; }
	}
}
