/*
 * Handles the local-project choice on the splash screen. CanExecute answers only for the Local id
 * and also checks the project-creation license, showing an error when that feature is off. With no
 * chosen files, Execute hands off to the NewProjectAction command. Otherwise it opens the project
 * wizard seeded with the chosen file paths. When the wizard finishes or is canceled, the files
 * marked temporary are deleted through the IFile held in _file.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.SystemIO;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
	public class CreateSplashLocalProjectAction : ISplashProjectAction
	{
		private readonly IProjectManagementService _projectManagementService;
		private readonly IMessageService _messageService;
		private readonly ILicensingService _licensingService;
		private readonly IActionService _actionService;

		public SplashProjectID Id => SplashProjectID.Local;

		public CreateSplashLocalProjectAction(IProjectManagementService projectManagementService, IMessageService messageService, ILicensingService licensingService, IActionService actionService, IFile file)
		{
			_projectManagementService = projectManagementService;
			_messageService = messageService;
			_licensingService = licensingService;
			_actionService = actionService;
			_file = file;
		}

        /// <summary>
        /// For example, the Local id with the feature inactive shows the licensing error and
        /// returns false. Any other id returns false without a message, leaving that id to another
        /// splash action.
        /// </summary>
        public bool CanExecute(SplashProjectID id)
        {
            if (Id == id)
            {
                if (!_licensingService.IsFeatureActive("AllowProjectCreation"))
                {
                    _messageService?.ShowError(Common.StringResources.Licensing_CannotCreateProject);
                    return false;
                }

                return true;
            }
            return false;
        }

        public void Execute(IChosenFileCollection chosenFiles)
        {
            if (!chosenFiles.Any()) // "Create Project from files" => launch action New Project
                _actionService?.ExecuteAction("NewProjectAction");
            else
            {
                // The wizard data gets the full path of every chosen file as a drop file.
                var data = _projectManagementService.CreateNewProjectWizardData();

                if (chosenFiles.Any())
                    data.DropFiles.AddRange(chosenFiles.Select(file => file.FullPath));

                var wizard = _projectManagementService.ShowProjectWizard(data);

                // Cleanup is hooked to both outcomes, so temporary files are removed whether the
                // wizard completes or is abandoned. Files of any other category stay on disk.
                wizard.Finished += (sender, args) => DeleteAllTemporaryFiles(chosenFiles);
                wizard.Canceled += (sender, args) => DeleteAllTemporaryFiles(chosenFiles);
            }
        }

        private void DeleteAllTemporaryFiles(IChosenFileCollection files)
        {
            foreach (var item in files)
            {
                if (item.Category == ChosenFileCategory.Temporary)
                    _file.Delete(item.FullPath);
            }
        }


        private readonly IFile _file;
    }
}
