using System.Collections.Generic;

namespace Garletor.Community.Studio.Project.Automation.Service.Models.Analyse
{
	/// <summary>
	/// The values of one unit, as counts and as percentages of the total.
	/// </summary>
	public class AnalysisCountType
	{
		public List<AnalysisValue> Number { get; set; } = new List<AnalysisValue>();
		public List<AnalysisValue> Percentage { get; set; } = new List<AnalysisValue>();
	}
}
