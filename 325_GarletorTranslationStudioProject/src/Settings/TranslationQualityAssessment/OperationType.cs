/*
 * Names two operation kinds, adding and editing, for quality assessment settings.
 */
namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment
{
  public enum OperationType
  {
    Add,
    Edit
  }
}
