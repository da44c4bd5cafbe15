/*
 * Decides, for each project file, whether the wizard lets it be selected.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.BatchProcessing.FilesWizardPageWPF
{
	public interface IFileSelectionStrategy
	{
		bool CanSelectFile(IProjectFile file);
	}
}
