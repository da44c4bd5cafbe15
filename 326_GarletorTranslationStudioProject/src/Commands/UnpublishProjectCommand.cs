/*
 * Manager command that passes the currently selected projects to an unpublish worker. It appears
 * in the menu with the DeleteProject action name and the delete-server-project texts. The
 * selection is cached from each SelectedProjectChangedEvent, and the worker decides both whether
 * the command is enabled and what unpublishing does.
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
    public class UnpublishProjectCommand : AbstractManagerCommand, IManagerCommand
    {
        private readonly IUnpublishProjectWorker _unpublishProjectWorker;
        /// <summary>
        /// Null before the first selection event; the worker receives that null unchanged.
        /// </summary>
        private IList<IProject> _selectedProjects;

        public UnpublishProjectCommand(IEventAggregator eventAggregator, 
            IUnpublishProjectWorker unpublishProjectWorker)
        {
            _unpublishProjectWorker = unpublishProjectWorker;
            // Only this subscription needs the aggregator, so it is not stored.
            eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectsChanged);
        }

        public IManagerCommandInfo Info
        {
            get
            {
                // A new info object on every read, with no caching.
                return new ManagerCommandInfo(
                    ActionNames.DeleteProject.ToString(),
                    StringResources.DeleteServerProject_CommandName,
                    StringResources.DeleteServerProject_Tooltip, 9);
            }
        }

        public override bool CanExecute(object parameter)
        {
            return _unpublishProjectWorker.CanUnpublishProject(_selectedProjects);
        }

        public override void Execute(object parameter)
        {
            _unpublishProjectWorker.UnpublishProject(_selectedProjects);
        }
        #region - Selected projects updates-

        private void OnSelectedProjectsChanged(SelectedProjectChangedEvent e)
        {
            // Replaces the cached reference; the list from the event is kept, not copied here.
            _selectedProjects = e.SelectedProjects;
        }
        #endregion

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
