/*
 * Narrows the inherited selected-file check so it holds only when no selected file's latest
 * revision is bilingual. Files that aren't translatable, or have no latest revision, never make it
 * fail.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.Conditions
{
	public class SelectedNonBilingualFileCondition : SelectedFileCondition, ISelectedNonBilingualFileCondition
	{
		public SelectedNonBilingualFileCondition(IProjectManagementService projectManagementService, IEventAggregator eventAggregator) : base(projectManagementService, eventAggregator)
		{
		}

		protected override bool AreFilesSupported(IProjectFile[] files)
		{
			// The base check runs first, so the bilingual test can only reject more selections and
			// never allows one the base rejects.
			if (!base.AreFilesSupported(files))
				return false;

			foreach (var file in files)
			{
				var translatableFile = file as ITranslatableFile;
				if (translatableFile?.LatestRevision != null && translatableFile.LatestRevision.IsBilingual)
					return false;
			}

			return true;
		}
	}
}
