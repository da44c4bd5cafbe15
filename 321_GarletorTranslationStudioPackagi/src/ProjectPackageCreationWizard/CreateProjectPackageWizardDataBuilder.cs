/*
 * Creates wizard data for project package creation, either from a project alone or from a project
 * plus a chosen set of its files, by passing them to CreateProjectPackageWizardData.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard
{
	public class CreateProjectPackageWizardDataBuilder : ICreateProjectPackageWizardDataBuilder
	{
		public ICreateProjectPackageWizardData Build(IProject project)
		{
			return new CreateProjectPackageWizardData(project);
		}

		public ICreateProjectPackageWizardData Build(IProject project, IProjectFile[] projectFiles)
		{
			return new CreateProjectPackageWizardData(project, projectFiles);
		}
	}
}
