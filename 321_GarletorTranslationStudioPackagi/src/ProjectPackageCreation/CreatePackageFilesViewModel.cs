/*
 * Feeds the project package wizard's file list. When wizard data is assigned, every project file
 * becomes a selectable item governed by the package inclusion check. For published projects it
 * warns when some or all files are checked out to another user.
 */
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Common.BatchProcessing.FilesWizardPageWPF;
using Garletor.TranslationStudio.Packaging.ProjectPackageFilesControl;
using System.Linq;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreation
{
	public class CreatePackageFilesViewModel : BasePackageFilesViewModel<ICreateProjectPackageWizardData>
	{
		public CreatePackageFilesViewModel(IProject project)
			: base(project)
		{
		}

		public IProjectFile[] GetCheckedFiles()
		{
			// Returns the underlying project files of the ticked items, in list order.
			return ProjectFiles.Where(f => f.IsSelected).Select(f => f.ProjectFile).ToArray();
		}

		protected override void InitializeFiles()
		{
			foreach (var projectFile in WizardData.ProjectFiles)
			{
				ProjectFiles.Add(new WizardFileItem(projectFile, new CreatePackageFileSelectionStrategy(WizardData)));
			}
		}

		protected override void UpdateMessage()
		{
			IsWarningVisible = false;
			if (WizardData.Project.IsPublished)
			{
				// All is tested before Any. With an empty file list All is true, so the
				// all-checked-out warning shows.
				if (WizardData.ProjectFiles.All(pf => pf.CheckedOutToAnotherUser))
				{
					Message = StringResources.CreateProjectPackage_AllFilesCheckedOutToSomeoneElse;
					IsWarningVisible = true;
				}
				else if (WizardData.ProjectFiles.Any(pf => pf.CheckedOutToAnotherUser))
				{
					Message = StringResources.CreateProjectPackage_SomeFilesCheckedOutToSomeoneElse;
					IsWarningVisible = true;
				}
			}
		}
	}
}
