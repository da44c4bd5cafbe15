using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Extensions;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
	/// <summary>
	/// Condition to evaluate if there's a single selected reports
	/// </summary>
	public class SingleSelectedReportCondition : SelectedReportsCondition
	{
		/// <summary>
		/// Overrides method in base class
		/// </summary>
		/// <returns>true if the condition is satisfied, false otherwise</returns>
		protected override bool GetValue()
		{
			// Unlike the base rule of at least one, exactly one report is required, so two
			// selected reports give false.
			return SelectedReports.Length == 1;
		}
	}
}
