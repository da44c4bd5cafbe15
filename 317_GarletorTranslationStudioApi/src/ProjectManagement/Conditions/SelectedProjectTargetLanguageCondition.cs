/*
 * Accepts a folder only when the base folder check passes, the current project is not in-place,
 * and the selected project language is not the project's source language.
 */
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
	public class SelectedProjectTargetLanguageCondition : SelectedProjectFolderCondition
	{
		protected override bool IsFolderSupported(IProjectFolder folder)
		{
			var project = FilesViewService.Context.GetService<IProjectManagementService>().CurrentProject;
			// The && chain stops at the first false check, so the language comparison runs only
			// when the base check passes and the project is not in-place.
			return base.IsFolderSupported(folder) && !project.IsInPlace && !FilesViewService.SelectedProjectLanguage.Equals(project.SourceLanguage);
		}
	}
}
