/*
 * Declares how file paths are added under a parent folder, with shared project file data and a
 * bool result.
 */
using System.Collections.Generic;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.ProjectManagement.OneStep.ProjectWizard.Interfaces;

public interface IAddFilesOrchestrator
{
	ProjectFileData FileData { get; set; }


	bool ExecuteAddFilesOperation(Folder parentFolder, ICollection<string> paths);
}
