/*
 * Finds a file type component builder whose built file type information carries a given definition
 * id.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings
{
    public class FileTypeComponentBuilderProvider : IFileTypeComponentBuilderProvider
    {
        /// <summary>
        /// Template builders are searched first, then the builders of the manager's registered
        /// definitions; the first exact, case-sensitive id match wins, and null is returned when
        /// nothing matches.
        /// </summary>
        public IFileTypeComponentBuilder GetFileTypeComponentBuilder(IFileTypeManager fileTypeManagerAccessor, string componentBuilderFileTypeDefinitionId)
        {
            // A new template manager is created on every call, so nothing is cached between
            // lookups.
            var templateManager = new TemplateComponentBuilderManager(fileTypeManagerAccessor);
            foreach (var templateComponentBuilder in templateManager.TemplateComponentBuilders)
            {
                // Each builder builds its information with an empty string just to read the id it
                // reports.
                var fileTypeDefinitionId = templateComponentBuilder.BuildFileTypeInformation(string.Empty).FileTypeDefinitionId;
                if (fileTypeDefinitionId.Id == componentBuilderFileTypeDefinitionId)
                {
                    return templateComponentBuilder;
                }
            }

            foreach (var fileTypeDefinition in fileTypeManagerAccessor.FileTypeDefinitions)
            {
                var fileTypeDefinitionId = fileTypeDefinition.ComponentBuilder.BuildFileTypeInformation(string.Empty).FileTypeDefinitionId;
                if (fileTypeDefinitionId.Id == componentBuilderFileTypeDefinitionId)
                {
                    return fileTypeDefinition.ComponentBuilder;
                }
            }
            return null;
        }
    }
}
