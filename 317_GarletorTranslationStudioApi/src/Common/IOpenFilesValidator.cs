/*
 * Declares checks on project files before they are opened. One check tests a single file for the
 * editor and says whether child files of merged files are allowed. Another tests a set of files,
 * and a third lists the files in a set that fail.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Common
{
	public interface IOpenFilesValidator
	{
		bool CanOpenFileInEditor(IProjectFile file, bool allowChildFilesOfMerged);
		bool CanOpenFiles(IEnumerable<IProjectFile> files);
		List<IProjectFile> GetInvalidFiles(IEnumerable<IProjectFile> files);
	}
}
