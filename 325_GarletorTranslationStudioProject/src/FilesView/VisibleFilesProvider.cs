/*
 * Holds the files-view state that other components read: the current project, the visible files,
 * the selected files and tasks, and the selected language. Initialize must run first. It captures
 * the current project, hooks the project-change event, subscribes the handlers that fill these
 * properties from aggregator events, and stores the removal callback that RemoveSelectedFiles
 * needs. A project change clears both selections, and every SelectedFiles assignment raises
 * SelectedFilesChanged. AddFiles and SelectFiles only publish requests through the aggregator.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files.Events;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
	internal class VisibleFilesProvider : IVisibleFilesProvider
    {
		private readonly IEventAggregator _eventAggregator;
        private readonly IProjectManagementService _projectManagementService;
		/// <summary>
		/// Set only by Initialize, so RemoveSelectedFiles needs Initialize to have run first.
		/// </summary>
		private Func<IProjectFile[], bool> _removeFilesPredicate;
		private IProjectFile[] _selectedFiles;

		public event EventHandler SelectedFilesChanged;

		public VisibleFilesProvider(IEventAggregator eventAggregator, IProjectManagementService projectManagementService)
        {
			_eventAggregator = eventAggregator;
            _projectManagementService = projectManagementService;

            // Selections start as empty arrays rather than null, so callers can enumerate them
            // before any event arrives; the SelectedFiles setter already raises its event here.
            SelectedFiles = Array.Empty<IProjectFile>();
            SelectedTasks = Array.Empty<IManualTask>();
		}

        public IProject CurrentProject { get; private set; }

        /// <summary>
        /// Null until the first FileListContentsChangedEvent arrives, and not reset when the
        /// project changes.
        /// </summary>
        public IProjectFile[] CurrentVisibleFiles { get; private set; }

		public IProjectFile[] SelectedFiles
		{
			get
			{
				return _selectedFiles;
			}
			private set
			{
				_selectedFiles = value;
				// Raised on every assignment, even when the same array is assigned again, because
				// the setter does no equality check.
				SelectedFilesChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public IManualTask[] SelectedTasks { get; private set; }

        public Language CurrentLanguage { get; private set; }

		public void AddFiles()
		{
			_eventAggregator.Publish(new FileDataOperationEvent(FileDataOperation.QuickAddFiles));
		}

        public void Initialize(Func<IProjectFile[], bool> removeFiles)
		{
            CurrentProject = _projectManagementService.CurrentProject;
            _projectManagementService.CurrentProjectChanged += _projectManagementService_CurrentProjectChanged;

			_eventAggregator.GetEvent<FileListContentsChangedEvent>().Subscribe(OnFileListContentsChanged);
			_eventAggregator.GetEvent<TasksListSelectedTasksChangedEvent>().Subscribe(OnTaskListContentsChanged);
			_eventAggregator.GetEvent<FilesListSelectedFilesChangedEvent>().Subscribe(OnFileListSelectionChanged);
			_eventAggregator.GetEvent<FileListSelectedLanguageChangedEvent>().Subscribe(OnCurrentLanguageChanged);

			_removeFilesPredicate = removeFiles;
		}

		public bool RemoveSelectedFiles()
		{
			// Returns whatever the callback reports; the provider does not clear SelectedFiles
			// afterwards.
			return _removeFilesPredicate(SelectedFiles);
		}

        public void SelectFiles(System.Collections.Generic.IEnumerable<Guid> files)
        {
            _eventAggregator.Publish(new FileListSelectFilesEvent(files));
        }

        /// <summary>
        /// Clears both selections so nothing from the previous project stays selected;
        /// CurrentVisibleFiles and CurrentLanguage keep their values until their own events arrive.
        /// </summary>
        private void _projectManagementService_CurrentProjectChanged(object sender, EventArgs e)
        {
			CurrentProject = _projectManagementService.CurrentProject;
			SelectedFiles = Array.Empty<IProjectFile>();
            SelectedTasks = Array.Empty<IManualTask>();
		}

		private void OnFileListContentsChanged(FileListContentsChangedEvent e)
		{
			CurrentVisibleFiles = e.Files;
		}

		private void OnFileListSelectionChanged(FilesListSelectedFilesChangedEvent e)
		{
			SelectedFiles = e.SelectedFiles;
		}

		private void OnTaskListContentsChanged(TasksListSelectedTasksChangedEvent e)
		{
			// Casts each element to IManualTask; an element of any other type throws
			// InvalidCastException.
			SelectedTasks = Array.ConvertAll(e.SelectedTasks, t => (IManualTask)t);
		}

        private void OnCurrentLanguageChanged(FileListSelectedLanguageChangedEvent e)
        {
            CurrentLanguage = e.CurrentLanguage;
        }
	}
}
