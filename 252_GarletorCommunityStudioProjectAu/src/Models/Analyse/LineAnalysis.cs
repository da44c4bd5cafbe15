/*
 * Collects line totals per language pair; the list starts empty, ready for Add.
 */
using System.Collections.Generic;

namespace Garletor.Community.Studio.Project.Automation.Service.Models.Analyse
{
	public class LineAnalysis
	{
		public List<LineAnalysisValue> Number { get; set; } = new List<LineAnalysisValue>();
	}
}
