/*
 * Distinguishes adding from editing in quality assessment category settings.
 */
namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.CategorySettings
{
    public enum OperationType
    {
        Add,
        Edit
    }
}
