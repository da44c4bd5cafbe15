/*
 * Tells whether file type definitions are initialised for the given translatable files at a
 * workflow stage.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Util;

public interface IFileTypeDefinitionChecker
{
		bool FileTypeDefinitionInitialized(IDefaultFilterManagerProvider filterManagerProvider, ITranslatableFile[] translatableFiles, WorkflowStage stage);
}
