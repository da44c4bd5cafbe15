/*
 * Starts project creation from the splash screen, either through the local project wizard or the
 * Language Cloud project wizard, using the files the user has chosen. NewProject and
 * CreateNewLanguageCloudProject check licensing and permissions, then hand off to the matching
 * method that builds the wizard from the selected files. CreateNewProjectBasedOnContext chooses
 * between the two routes by login state. The shared ChosenFileCollection links them: it is read
 * when a wizard opens and emptied when that wizard finishes or is canceled, or when an encrypted
 * file is found.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.Model;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.Helpers;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using Garletor.TranslationStudio.Secure;

namespace Garletor.TranslationStudio.Start.Splash
{
    public class ProjectWizardPresenter
    {
        /// <summary>
        /// Files chosen on the splash screen; this class reads them to seed a wizard and clears
        /// them once the wizard closes.
        /// </summary>
        private readonly ChosenFileCollection _fileCollection;
        /// <summary>
        /// CreateNewProjectBasedOnContext treats a null service the same as not being logged in.
        /// </summary>
        private readonly ILanguageCloudService _languageCloudService;
        private readonly IMessageService _messageService;
        private readonly IProjectManagementService _projectManagementService;
        private readonly IActionService _actionService;

        public ProjectWizardPresenter(ChosenFileCollection fileCollection,
                                        ILanguageCloudService languageCloudIdentityService,
                                        IMessageService messageService,
                                        IProjectManagementService projectManagementService,
                                        IActionService actionService)
        {
            _fileCollection = fileCollection;
            _languageCloudService = languageCloudIdentityService;
            _messageService = messageService;
            _projectManagementService = projectManagementService;
            _actionService = actionService;
        }

        /// <summary>
        /// Local route: the license check comes first. With nothing chosen it runs the generic
        /// new-project action; otherwise it opens the wizard prefilled with the chosen files.
        /// </summary>
        public void NewProject()
        {
            if (!LicenseUtils.AllowProjectCreation)
            {
                _messageService.ShowError(StringResources.Licensing_CannotCreateProject);
                return;
            }

            if (!_fileCollection.Any())
            {
                //if no files are chosen, invoke new project action, which will prompt user to add files first 
                _actionService.ExecuteAction("NewProjectAction");
                return;
            }

            CreateProjectFromSelectedFiles();
        }

        /// <summary>
        /// Falls back to NewProject when there is no cloud service or no login. When logged in, the
        /// subscription package must allow project creation before the cloud route starts.
        /// </summary>
        public void CreateNewProjectBasedOnContext()
        {
            var loggedInCred = _languageCloudService != null;
            var showNewProject = !loggedInCred || !_languageCloudService.IsLoggedIn();
            if (showNewProject)
            {
                NewProject();
                return;
            }

            //check if user has UI option to create new project
            var createProject = !showNewProject && _languageCloudService.SubscriptionCache.SubscriptionPackage.ProjectCreation;
            if (!createProject)
            {
                _messageService.ShowInformation(StringResources.NoPermissionToCreateLCProjectMessage);
                return;
            }
            CreateNewLanguageCloudProject();
        }

        /// <summary>
        /// Cloud route, in order: license, entitlement to another active project, login, then
        /// subscription permission. Each failing check shows a message or leaves it to the login
        /// dialogs, and stops.
        /// </summary>
        public void CreateNewLanguageCloudProject()
        {
            if (!LicenseUtils.AllowProjectCreation)
            {
                _messageService.ShowError(StringResources.Licensing_CannotCreateProject);
                return;
            }

            //Check if user can create more projects
            var response = ProjectUtil.CanConsumeEntitlementResponse(_languageCloudService).Result;
            if (!response.CanConsume)
            {
                _messageService.ShowInformation(StringResources.MaximumNumberOfActiveProjectsReached);
                return;
            }

            var isNotLoggedInCred = _languageCloudService == null;
            // showLogin is true when there is no service or when EnsureLoggedIn reports failure;
            // in both cases the method ends without further messages.
            var showLogin = isNotLoggedInCred || !_languageCloudService.EnsureLoggedIn(new LoginInformation
            {
                SkipSubscriptionCheck = false,
                ShowSubscriptionDialog = true,
                ShowLoginDialog = true,
                SkipQuotaCheck = true //Quota limit will be shown in wizard if it is exceeded
            });

            if (showLogin)
            {
                return;
            }

            //check if user has UI option to create new project
            var createProject = _languageCloudService.SubscriptionCache.SubscriptionPackage.ProjectCreation;
            if (!createProject)
            {
                _messageService.ShowInformation(StringResources.NoPermissionToCreateLCProjectMessage);
                return;
            }

            CreateLanguageCloudProjectFromSelectedFiles();
        }

        /// <summary>
        /// Converts the chosen files to paths and refuses encrypted sdlxliff files, then opens the
        /// local wizard with the files added as dropped files.
        /// </summary>
        public void CreateProjectFromSelectedFiles()
        {
            var selectedFilepaths = _fileCollection.ConvertToPathArray();

            if (SecureProjectHelper.ContainsEncryptedSdlxliff(selectedFilepaths.ToArray()))
            {
                _messageService.ShowInformation(EncryptedFileHelper.GetExceptionMessage(selectedFilepaths.Length));
                // The whole selection is dropped, not just the encrypted files, so the user has to
                // choose files again.
                _fileCollection.Clear();
                return;
            }

            var projectWizardData = _projectManagementService.CreateNewProjectWizardData();
            if (_fileCollection.Any())
            {
                projectWizardData.DropFiles.AddRange(_fileCollection.Select(file => file.FullPath));
            }
            var wizard = _projectManagementService.ShowProjectWizard(projectWizardData);

            // Either way the wizard closes, temporary files are deleted and the selection is
            // emptied, so chosen files do not carry over into a later wizard.
            wizard.Finished += (sender, args) => RemoveAllFiles();
            wizard.Canceled += (sender, args) => RemoveAllFiles();
        }

        private void CreateLanguageCloudProjectFromSelectedFiles()
        {
            var selectedFilepaths = _fileCollection.ConvertToPathArray();

            if (SecureProjectHelper.ContainsEncryptedSdlxliff(selectedFilepaths.ToArray()))
            {
                _messageService.ShowInformation(EncryptedFileHelper.GetExceptionMessage(selectedFilepaths.Length));
                _fileCollection.Clear();
                return;
            }

            // Uses the cached credential; CreateNewLanguageCloudProject has already ensured a
            // login before this method is reached.
            var presenter = new LanguageCloudProjectWizardPresenter(LanguageCloudCredentialCache.Credential);

            var projectData = presenter.CreateNewLanguageCloudProjectWizardData(_languageCloudService, _messageService);
            foreach (var file in _fileCollection)
            {
                // Temporary files go to their own list, while every other file is wrapped as a
                // project file.
                if (file is TemporaryFile)
                {
                    projectData.TemporaryFiles.Add(file.FullPath);
                    continue;
                }
                projectData.ProjectFiles.Add(new File(file.FullPath));
            }

            var wizard = presenter.ShowLanguageCloudProjectWizard(_languageCloudService, _messageService, projectData);
            // Handlers are attached only when a wizard was shown; on this route closing the wizard
            // clears the selection without deleting temporary files.
            if (wizard != null)
            {
                wizard.Finished += (sender, args) => _fileCollection.Clear();
                wizard.Canceled += (sender, args) => _fileCollection.Clear();
            }
        }

        /// <summary>
        /// Temporary files must be deleted while they are still listed in the collection, so the
        /// clear has to come second.
        /// </summary>
        private void RemoveAllFiles()
        {
            DeleteAllTemporaryFiles();
            _fileCollection.Clear();
        }

        private void DeleteAllTemporaryFiles()
        {
            foreach (var chosenFile in _fileCollection)
            {
                var tempFile = chosenFile as TemporaryFile;
                if (tempFile != null)
                {
                    // Fully qualified because the unqualified File in this class is the project
                    // file type created in CreateLanguageCloudProjectFromSelectedFiles.
                    System.IO.File.Delete(tempFile.FullPath); //Only remove temp files 
                }
            }
        }
    }
}
