using System;
using System.Linq;
using System.Reactive.Linq;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
    /// <summary>
    /// Condition that evaluates a multiple selected project files.
    /// </summary>
    public class SelectedFilesCondition : AbstractCondition, ISelectedFileCondition
    {
        protected ConditionIsFor _conditionIsFor;
        private readonly IProjectManagementService _projectManagementService;
        protected IEventAggregator _eventAggregator;
        protected IProjectFile[] _selectedFiles;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="projectManagementService">Project management services.</param>
        /// <param name="eventAggregator">Event aggregator used to listen for selection changes.</param>
        public SelectedFilesCondition(IProjectManagementService projectManagementService, IEventAggregator eventAggregator)
        {
            // Both selection sources are subscribed for the object's lifetime, so the latest event
            // from either view sets the selection.
            _projectManagementService = projectManagementService;
            _eventAggregator = eventAggregator;

            // subscribe to the FilesListSelectedFilesChangedEvent to set the selected files from the file list view
            _eventAggregator.GetEvent<FilesListSelectedFilesChangedEvent>()
                .Subscribe(OnFileListSelectedFilesChanged);

            // subscribe to the SelectedFilesChangedEvent to set the selected files from the databound view
            _eventAggregator.GetEvent<SelectedFilesChangedEvent>()
                .Subscribe(OnManagerViewSelectedFilesChanged);
        }

        private void OnFileListSelectedFilesChanged(FilesListSelectedFilesChangedEvent filesChangedEvent)
        {
            _selectedFiles = filesChangedEvent.SelectedFiles;
            UpdateValue();
        }

        private void OnManagerViewSelectedFilesChanged(SelectedFilesChangedEvent selectedFilesChangedEvent)
        {
            // A null selection is kept as null, which makes GetValue false.
            _selectedFiles = selectedFilesChangedEvent.SelectedFiles?.ToArray();

            // The selection is stored even when the project type doesn't match; only the
            // recalculation is skipped.
            if (Project != null && ConditionIsForHelper.CheckConditionIsFor(_conditionIsFor, Project.ProjectType))
            {
                UpdateValue();
            }
        }

        protected override bool GetValue()
        {
            // An empty array still reaches AreFilesSupported, so the base class is true for an
            // empty selection.
            return _selectedFiles != null && AreFilesSupported(_selectedFiles);
        }


        /// <summary>
        /// Gets the current project.
        /// </summary>
        public IProject Project => _projectManagementService.CurrentProject;

        /// <summary>
        /// Gets the selected file in the MideLix projects view.
        /// </summary>
        public IProjectFile[] Files => _selectedFiles;

        /// <summary>
        /// Determines if the being selected project file are supported.
        /// </summary>
        /// <param name="files">The currently selected project file.</param>
        /// <returns>True if the project file is supported; false otherwise.</returns>
        // ReSharper disable once UnusedParameter.Global
        protected virtual bool AreFilesSupported(IProjectFile[] files)
        {
            return true;
        }
    }
}
