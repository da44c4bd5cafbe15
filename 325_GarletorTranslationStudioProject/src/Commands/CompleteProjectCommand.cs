using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Controls.Controls;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.ProjectManagement.Helpers.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.Commands
{
    /// <summary>
    /// Runs completion for the projects most recently published by the selection event. Both the
    /// check and the run are delegated to the executer.
    /// </summary>
    public class CompleteProjectCommand : AbstractManagerCommand, IManagerCommand
    {
        private readonly ICompleteProjectExecuter _completeProjectHelper;
        /// <summary>
        /// The field stays null until the first selection event, so the executer must handle a null
        /// list.
        /// </summary>
        private IList<IProject> _selectedProjects;

        public CompleteProjectCommand(IEventAggregator eventAggregator, ICompleteProjectExecuter completeProjectHelper)
        {
            _completeProjectHelper = completeProjectHelper;
            eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectsChanged);
        }

        #region IManagerCommand Members

        /// <summary>
        /// Gets the manager command's info, contains action name, command name and command tooltip.
        /// Each command implementation must know its action, but not the fully-qualified command name or the tooltip.
        /// </summary>
        public IManagerCommandInfo Info
        {
            get
            {
                // The trailing number is passed straight into the command info along with the name
                // and tooltip.
                return new ManagerCommandInfo(ActionNames.CompleteProject.ToString(),
                                              StringResources.CompleteProjectCommand_Name,
                                              StringResources.CompleteProjectCommand_ToolTip,
                                              2);
            }
        }
        #endregion

        /// <summary>
        /// Determines whether this instance can execute for the selected projects.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>
        /// <c>true</c> if this instance can execute the specified parameter; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanExecute(object parameter)
        {
            // The executer receives the stored selection unchanged, including null before any
            // selection arrives.
            return _completeProjectHelper.CanCompleteProject(_selectedProjects);
        }

        public override void Execute(object parameter)
        {
            // The selection is read when the command runs, so a selection change after CanExecute
            // affects which projects are completed.
            _completeProjectHelper.CompleteProject(_selectedProjects);
        }

        private void OnSelectedProjectsChanged(SelectedProjectChangedEvent e)
        {
            _selectedProjects = e.SelectedProjects;
        }
    }
}
