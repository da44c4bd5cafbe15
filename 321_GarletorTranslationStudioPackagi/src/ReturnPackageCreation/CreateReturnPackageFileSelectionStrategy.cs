/*
 * Decides whether a project file may be picked for a return package by passing it to the return
 * wizard data's CanIncludeInReturnPackage check; the return files page builds one per file item.
 */
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Common.BatchProcessing.FilesWizardPageWPF;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Packaging.ReturnPackageCreation
{
	public class CreateReturnPackageFileSelectionStrategy: IFileSelectionStrategy
	{
		private readonly ICreateReturnPackageWizardData _wizardData;
		
		public CreateReturnPackageFileSelectionStrategy(ICreateReturnPackageWizardData wizardData)
		{
			_wizardData = wizardData;
		}

		public bool CanSelectFile(IProjectFile file)
		{
			return _wizardData.CanIncludeInReturnPackage(file);
		}
	}
}
