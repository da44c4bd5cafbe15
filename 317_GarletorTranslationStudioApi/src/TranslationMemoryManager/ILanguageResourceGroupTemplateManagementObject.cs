/*
 * A management object for a language resources template with a properties dialog and its file
 * path.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
	public interface ILanguageResourceGroupTemplateManagementObject : IManagementObjectWithProperties
    {
        ILanguageResourcesTemplate LanguageResourcesTemplate { get; }

        string FilePath { get; }
    }
}
