/*
 * Manager command that publishes the projects currently selected in the project list. It caches
 * the selection from each SelectedProjectChangedEvent and hands that cached list to a publish
 * worker. The worker decides both whether publishing is allowed and how it is done.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Commands
{
    public class PublishProjectServerCommand : AbstractManagerCommand, IManagerCommand
    {
        private readonly IPublishProjectWorker _publishProjectWorker;
        /// <summary>
        /// Null until the first SelectedProjectChangedEvent arrives; that null is then passed to
        /// the worker as is.
        /// </summary>
        private IList<IProject> _selectedProjects;

        public PublishProjectServerCommand(
            IPublishProjectWorker publishProjectWorker, 
            IEventAggregator eventAggregator)
        {
            _publishProjectWorker = publishProjectWorker;
            // The aggregator is not stored; only this subscription uses it.
            eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectsChanged);         
        }

        public IManagerCommandInfo Info
        {
            get
            {
                // Built anew on each read.
                return new ManagerCommandInfo(
                        ActionNames.PublishProject.ToString(),
                        StringResources.PublishProjectCommand_Name,
                        StringResources.PublishProjectCommand_ToolTip, 8);
            }
        }

        public override bool CanExecute(object parameter)
        {
            // Enablement is entirely the worker's decision about the cached list.
            return _publishProjectWorker.CanPublishProject(_selectedProjects);
        }

        public override void Execute(object parameter)
        {
            _publishProjectWorker.PublishProject(_selectedProjects);
        }

        //cache the selected project(s)
        private void OnSelectedProjectsChanged(SelectedProjectChangedEvent e)
        {
            _selectedProjects = e.SelectedProjects;
        }

        DrawingImage IManagerCommand.Icon
        {
            get { return Icon; }
            set { Icon = value; }
        }

        event EventHandler ICommand.CanExecuteChanged
        {
            add { CanExecuteChanged += value; }
            remove { CanExecuteChanged -= value; }
        }
    }
}
