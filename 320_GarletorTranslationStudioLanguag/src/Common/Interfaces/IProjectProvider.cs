/*
 * Asynchronously saves the project described by wizard data, producing a string result.
 */
using System.Threading.Tasks;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.Common.Interfaces
{
    public interface IProjectProvider
    {
        Task<string> SaveProjectAsync(ILanguageCloudProjectWizardData languageCloudProjectWizardData);
    }
}
