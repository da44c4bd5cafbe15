/*
 * Bundles the category and severity configuration lists, a threshold with its fail-criteria unit,
 * and a pass flag into one object; the constructor sets every property except Pass, which
 * therefore starts false.
 */
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingTypes;

namespace Garletor.ProjectApi.AutomaticTasks.Feedback
{
    public class ChildProjectSettingsFeedback
    {
        public ChildProjectSettingsFeedback(AssessmentCategoryConfigurationList categories,
                        AssessmentSeverityConfigurationList severities,
                        string threshold,
                        FailCriteriaUnit units)
        {
            Categories = categories;
            Severities = severities;
            Threshold = threshold;
            Units = units;
        }

        public AssessmentCategoryConfigurationList Categories { get; set; }
        public AssessmentSeverityConfigurationList Severities { get; set; }
        /// <summary>
        /// Held as text; this class neither parses nor checks it.
        /// </summary>
        public string Threshold { get; set; }
        public FailCriteriaUnit Units { get; set; }
        public bool Pass { get; set; }
    }
}
