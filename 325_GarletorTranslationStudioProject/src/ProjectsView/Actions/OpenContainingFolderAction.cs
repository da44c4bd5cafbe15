/*
 * Opens the folder that holds the selected project's file and turns launch failures into user
 * messages. The constructor only stores its services and hands the shared ones to the base class.
 * OnInit finishes the base setup before updating the action. AreProjectsSupported accepts only one
 * non-null project with a non-blank file path. Execute repeats the count and null check but not
 * the path check.
 */
using System;
using System.ComponentModel;
using System.IO;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView.Actions
{
    /// <summary>
    /// Shown in the projects view's bar (its metadata places it); enabled
    /// only when exactly one project with a file path is selected.
    /// </summary>
    internal class OpenContainingFolderAction : AbstractSelectedProjectAction
    {
        private readonly IProcessStarter _processStarter;
        private readonly IMessageService _messageService;
        private readonly IProjectManagementService _projectManagementService;

        public OpenContainingFolderAction(IProcessStarter processStarter, IMessageService messageService,
            Desktop.Platform.IStudioWindow studioWindow,
            IProjectManagementService projectManagementService, IProjectsViewService projectsViewService) :
            base(studioWindow, projectManagementService, projectsViewService) 
        {
            _processStarter = processStarter;
            _messageService = messageService;
            _projectManagementService = projectManagementService;
        }

        protected override void OnInit()
        {
            base.OnInit();

            // Called after base.OnInit, so base setup is complete before the action's state is
            // updated.
            UpdateAction();
        }

        public override void Execute()
        {
            // With zero, several or a null project, nothing happens; a blank file path is not
            // rechecked here.
            if (Projects == null || Projects.Length != 1 || Projects[0] == null)
            {
                return;
            }

            try
            {
                // GetDirectoryName strips the file name, so a project file at
                // C:\Work\Demo\Demo.proj opens C:\Work\Demo.
                _processStarter.StartBrowser(Path.GetDirectoryName(Projects[0].ProjectFilePath));
            }
            catch (Win32Exception ex)
            {
                var error = ex.Message;

                // Chooses the not-found message only on this exact message text; any other
                // Win32Exception gets the general message, and other exception types are not
                // caught.
                if(error == "The system cannot find the file specified")
                {
                    _messageService.ShowInformation(StringResources.OpenProjectFolder_ProjectNotFoundMessage);
                }
                else
                {
                    _messageService.ShowInformation(StringResources.OpenProjectFolder_GeneralError);
                }

                // Runs only on failure, after either message; a successful open leaves the project
                // list untouched.
                _projectManagementService.RefreshProjects();
            }
        }

        protected override bool AreProjectsSupported(IProject[] projects)
        {
            // The checks short-circuit, so projects[0] is read only when the array holds exactly
            // one item.
            return projects != null && projects.Length == 1 && projects[0] != null && !string.IsNullOrWhiteSpace(projects[0].ProjectFilePath);
        }
    }
}
