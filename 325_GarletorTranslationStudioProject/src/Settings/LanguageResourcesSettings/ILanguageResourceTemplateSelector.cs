/*
 * Declares how a language-resources template is chosen, given a translation memory management
 * service and a message service.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.Desktop.Platform.Services;
namespace Garletor.TranslationStudio.ProjectManagement.Settings.LanguageResourcesSettings
{
  public interface ILanguageResourceTemplateSelector
  {
    ILanguageResourcesTemplate SelectTemplate(ITranslationMemoryManagementService service, IMessageService messageService);
  }
}
