using System;
using System.Threading;

namespace Garletor.Community.Studio.Project.Automation.Service.Infrastructure
{
	public static class AnalysisHelper
	{
		/// <summary>
		/// A count as a percentage of the total, to two decimals in the UI culture, with the status symbol after it:
		/// 25 of 200 from cross-file analysis gives "12.5%*". No total, or a total of zero, gives 0%.
		/// </summary>
		public static string GetPercentage(int count, string analysisStatusSymbol, int? total)
		{
			var percentage = total.HasValue && total.Value != 0
				? Math.Round(count * 100m / total.Value, 2)
				: 0m;
			return string.Format(Thread.CurrentThread.CurrentUICulture, "{0:0.##}%{1}", percentage, analysisStatusSymbol);
		}
	}
}
