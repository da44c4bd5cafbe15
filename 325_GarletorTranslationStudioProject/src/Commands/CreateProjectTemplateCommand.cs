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
    /// Represents the command that creates a project template based on the selected project
    /// </summary>
    public class CreateProjectTemplateCommand : AbstractManagerCommand, IManagerCommand
    {
        private readonly ICreateProjectTemplateExecuter _createProjectTemplateHelper;
        /// <summary>
        /// This holds the selection last published by the event, and it is null until the first
        /// event arrives.
        /// </summary>
        private IList<IProject> _selectedProjects;

        public CreateProjectTemplateCommand(IEventAggregator eventAggregator, ICreateProjectTemplateExecuter createProjectTemplateHelper)
        {
            _createProjectTemplateHelper = createProjectTemplateHelper;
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
                return new ManagerCommandInfo(ActionNames.CreateProjectTemplate.ToString(),
                                              StringResources.CreateProjectTemplateCommand_Name,
                                              StringResources.CreateProjectTemplateCommand_ToolTip,
                                              5);
            }
        }

        /// <summary>
        /// Identifies the project operation this command stands for. The shown code never uses it
        /// directly.
        /// </summary>
        public string OperationId { get { return "CreateProjectTemplateOperation"; } }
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
            // The executer decides whether the selection qualifies, including null or several
            // projects.
            return _createProjectTemplateHelper.CanCreateProjectTemplate(_selectedProjects);
        }

        /// <summary>
        /// This method is called when the command is executed, specify what the command will perform
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public override void Execute(object parameter)
        {
            // The template is built from whatever the last selection event published.
            _createProjectTemplateHelper.CreateProjectTemplate(_selectedProjects);
        }

        private void OnSelectedProjectsChanged(SelectedProjectChangedEvent e)
        {
            _selectedProjects = e.SelectedProjects;
        }
    }
}
