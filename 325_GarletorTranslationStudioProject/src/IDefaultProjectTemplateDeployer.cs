/*
 * Declares a single operation for copying the default project templates.
 */
namespace Garletor.TranslationStudio.ProjectManagement
{
  public interface IDefaultProjectTemplateDeployer
  {
    void CopyDefaultProjectTemplates();
  }
}
