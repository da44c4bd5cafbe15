/*
 * Carries one fail-criteria unit name for display in a list.
 */
namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.ScoringSettings
{
    internal class FailCriteriaDisplayItem
    {
        public string DisplayName { get; set; }
    }

}
