/*
 * One language pair's analysis row, with each match category's count already formatted as a string
 * and the fuzzy bands kept as a list.
 */
using System.Collections.Generic;

namespace Garletor.Community.Studio.Project.Automation.Service.Models.Analyse
{
	public class AnalysisValue
	{
		public LanguagePair LanguagePair { get; set; }
		public string PerfectMatch { get; set; }
		public string Repetitions { get; set; }
		public string ContextMatch { get; set; }
		public List<AnalysisFuzzyValue> Fuzzies { get; set; }
		public string NoMatch { get; set; }
		public string Total { get; set; }
	}
}
