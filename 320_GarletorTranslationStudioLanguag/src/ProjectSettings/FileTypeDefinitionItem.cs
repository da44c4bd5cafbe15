/*
 * Pairs a file type definition with the profile that goes with it.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings
{
    public class FileTypeDefinitionItem
    {
        public IFileTypeDefinition FileTypeDefinition{ get; set; }

        /// <summary>
        /// Null for hidden main filters once the loader has processed them.
        /// </summary>
        public FileTypeProfile Profile { get; set; }
    }
}
