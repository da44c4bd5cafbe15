/*
 * Decides which files the package wizard's file page allows the user to pick: a file can be
 * selected only when the wizard data allows it to be included in a project package.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Common.BatchProcessing.FilesWizardPageWPF;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard
{
	public class ProjectPackageFileSelectionStrategy : IFileSelectionStrategy
	{
		private readonly ICreateProjectPackageWizardData _wizardData;

		public ProjectPackageFileSelectionStrategy(ICreateProjectPackageWizardData wizardData)
		{
			_wizardData = wizardData;
		}

		public bool CanSelectFile(IProjectFile file)
		{
			return _wizardData.CanIncludeInProjectPackage(file);
		}
	}
}
