/*
 * Gets a project template from the default template location path.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface ILanguageCloudProjectTemplateBuilder
    {
        IProjectTemplate GetProjectTemplate(string defaultTemplateLocation);
    }
}
