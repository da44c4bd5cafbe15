/*
 * Decides whether "get specific version" is offered for the current selection. The selection
 * qualifies only when it holds exactly one file. That file must be a language file in a published
 * project, and its LocalFileState must not be Locked.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions.Conditions
{
	public class SelectedGetSpecificFileCondition : SelectedFileCondition, ISelectedGetSpecificFileCondition
	{
		public SelectedGetSpecificFileCondition(IProjectManagementService projectManagementService, Desktop.Platform.Services.IEventAggregator eventAggregator)
			: base(projectManagementService, eventAggregator)
		{
			_conditionIsFor = ConditionIsFor.BothAnyFile;
		}

		protected override bool AreFilesSupported(IProjectFile[] files)
		{
			// The length check comes first, so an empty selection returns false without reading
			// files[0]. A selection of two or more files is also rejected.
			return files.Length == 1 && CanGetSpecificVersion(files[0]);
		}

		public bool CanGetSpecificVersion(IProjectFile file)
		{
			// The method is public through ISelectedGetSpecificFileCondition, so callers can test
			// a single file without going through a selection.
			return file is ILanguageFile && file.Project.IsPublished && file.LocalFileState != Garletor.ProjectApi.LocalFileState.Locked;
		}
	}
}
