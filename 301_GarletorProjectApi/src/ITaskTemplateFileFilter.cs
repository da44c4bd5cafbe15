/*
 * Declares a filter that tells whether a task template accepts a translatable file, with the
 * allowed extensions and file type definitions.
 */
using Garletor.FileTypeSupport.Framework;

namespace Garletor.ProjectApi
{
	public interface ITaskTemplateFileFilter
	{
		string[] FileExtensionsAllowed { get; }

		FileTypeDefinitionId[] FileTypeDefinitionsAllowed { get; }

		bool SupportsFile(ITranslatableFile translatableFile);
	}
}
