namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// What the length of a project's TQA fail criteria counts (<see cref="TranslationQualityAssessmentSettings.FailCriteriaUnit"/>
    /// holds the name in lower case).
    /// </summary>
    public enum FailCriteriaUnit
    {
        Characters,
        Words
    }
}
