/*
 * A manager command that opens the folder holding the selected project's file. It never asks for
 * the selection. Instead, the constructor subscribes to SelectedProjectChangedEvent, and the
 * latest list is cached in _selectedProjects, which both CanExecute and Execute read. Execute
 * hands the file's directory to the process starter. On a Win32Exception it shows a not-found or
 * general message, then asks the project management service to refresh projects.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Reactive.Linq;
using SelectedProjectChangedEvent = Garletor.ProjectApi.Events.SelectedProjectChangedEvent;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView.Commands
{
    public class OpenContainingFolderCommand : AbstractManagerCommand
    {
        private readonly IProcessStarter _processStarter;
        private readonly IMessageService _messageService;
        private readonly IProjectManagementService _projectManagementService;
        /// <summary>
        /// Null until the first selection event arrives, so the command stays disabled until then.
        /// </summary>
        private IList<IProject> _selectedProjects;

        public OpenContainingFolderCommand(IProcessStarter processStarter, IMessageService messageService, IProjectManagementService projectManagementService, IEventAggregator eventAggregator)
        {
            _processStarter = processStarter;
            _messageService = messageService;
            _projectManagementService = projectManagementService;

            eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectsChanged);
        }

        /// <summary>
        /// A new ManagerCommandInfo is built on every read of Info.
        /// </summary>
        public IManagerCommandInfo Info => new ManagerCommandInfo(
                                                                   ActionNames.OpenProjectFolder.ToString(),
                                                                   StringResources.OpenProjectFolderCommand_Name,
                                                                   StringResources.OpenProjectFolderCommand_ToolTip,
                                                                   4);

        public override bool CanExecute(object parameter)
        {
            // True only for exactly one non-null project with a non-blank file path. Two selected
            // projects, or a path of spaces, give false.
            return _selectedProjects != null && _selectedProjects.Count == 1 && _selectedProjects[0] != null
            && !string.IsNullOrWhiteSpace(_selectedProjects[0].ProjectFilePath);
        }

        public override void Execute(object parameter)
        {
            // Repeats the selection checks of CanExecute, so the call does nothing unless exactly
            // one non-null project is selected.
            if (_selectedProjects == null || _selectedProjects.Count != 1 || _selectedProjects[0] == null)
            {
                return;
            }
            try
            {
                // GetDirectoryName strips the file name, so "C:\Work\Demo\Demo.proj" opens
                // "C:\Work\Demo".
                _processStarter.StartBrowser(Path.GetDirectoryName(_selectedProjects[0].ProjectFilePath));
            }
            catch (Win32Exception ex)
            {
                string eg = StringResources.OpenProjectFolder_GeneralError;
                string filenotfound = StringResources.OpenProjectFolder_ProjectNotFoundMessage;
                string exceptionMessage = ex.Message;

                // Native error code 2 is the Windows "file not found" code. The text comparison
                // catches the same case by its English message.
                if (ex.NativeErrorCode == 2 || exceptionMessage == "The system cannot find the file specified")
                { 
                    _messageService.ShowInformation(filenotfound);
                }
                else
                {
                    _messageService.ShowInformation(eg);
                }

                // Runs after either message, so the project list is reloaded whichever error
                // occurred.
                _projectManagementService.RefreshProjects();
            }
        }

        private void OnSelectedProjectsChanged(SelectedProjectChangedEvent e)
        {
            // Replaces the cached list with the event's list.
            _selectedProjects = e.SelectedProjects;
        }
    }
}
