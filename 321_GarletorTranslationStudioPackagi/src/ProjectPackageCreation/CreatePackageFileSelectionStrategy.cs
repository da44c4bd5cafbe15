/*
 * Decides whether a project file may be picked for a project package by passing it to the wizard
 * data's CanIncludeInProjectPackage check; the package files page gives each file item its own
 * instance.
 */
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Common.BatchProcessing.FilesWizardPageWPF;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreation
{
	public class CreatePackageFileSelectionStrategy : IFileSelectionStrategy
	{
		private readonly ICreateProjectPackageWizardData _wizardData;
		
		public CreatePackageFileSelectionStrategy(ICreateProjectPackageWizardData wizardData)
		{
			_wizardData = wizardData;
		}

		public bool CanSelectFile(IProjectFile file)
		{
			return _wizardData.CanIncludeInProjectPackage(file);
		}
	}
}
