/*
 * Looks up the file type component builder for a definition id through the supplied file type
 * manager.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface IFileTypeComponentBuilderProvider
    {
        IFileTypeComponentBuilder GetFileTypeComponentBuilder(IFileTypeManager fileTypeManagerAccessor,
            string componentBuilderFileTypeDefinitionId);
    }
}
