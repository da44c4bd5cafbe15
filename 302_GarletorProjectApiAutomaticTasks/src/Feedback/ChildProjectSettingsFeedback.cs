/*
 * Carries the category, severity, threshold and unit settings for a child project, along with a
 * pass result. The constructor fills only the settings.
 */
using Garletor.ProjectApi.Settings.SettingTypes;

namespace Garletor.ProjectApi.AutomaticTasks.Feedback
{
	public class ChildProjectSettingsFeedback
	{
		public ChildProjectSettingsFeedback(AssessmentCategoryConfigurationList categories, AssessmentSeverityConfigurationList severities, string threshold, Garletor.Core.Package.Settings.FailCriteriaUnit units)
		{
			Categories = categories;
			Severities = severities;
			Threshold = threshold;
			Units = units;
		}

		public AssessmentCategoryConfigurationList Categories { get; set; }

		public AssessmentSeverityConfigurationList Severities { get; set; }

		public string Threshold { get; set; }

		public Garletor.Core.Package.Settings.FailCriteriaUnit Units { get; set; }

		/// <summary>
		/// The constructor leaves this unset, so it starts false until assigned, unlike
		/// ChildFileFeedback.Pass, which starts true.
		/// </summary>
		public bool Pass { get; set; }
    }
}
