/*
 * Declares a selector that picks a language resources template through a TM management service,
 * using a message service for user messages.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
    public interface ILanguageResourceTemplateSelector
    {
        ILanguageResourcesTemplate SelectTemplate(ITranslationMemoryManagementService service, IMessageService messageService);
    }
}
