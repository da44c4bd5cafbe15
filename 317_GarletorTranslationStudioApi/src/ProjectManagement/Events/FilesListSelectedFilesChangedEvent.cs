using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Events
{
    /// <summary>
    /// Event that is triggered when the selected row from the FilesListView is changed.
    /// </summary>
    /// <example>
    /// in the example, the View will subscribe for this event and do a task with the selected project file.
    /// You can use this signature to subscribe:
    /// <code>
    /// EventAggregator.GetEvent<FilesListSelectedFilesChangedEvent>().Subscribe(OnProjectFileSelectionChange);
    /// 
    /// void OnProjectFileSelectionChange(FilesListSelectedFilesChangedEvent filesChangedEvent)
    /// {
    ///     //do some stuff here
    /// }
    /// </code>
    /// </example>
    public class FilesListSelectedFilesChangedEvent
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="selectedFiles">New current selection.</param>
        public FilesListSelectedFilesChangedEvent(IProjectFile[] selectedFiles)
        {
            // The array is stored by reference, so later changes to it show through SelectedFiles.
            SelectedFiles = selectedFiles;
        }

        /// <summary>
        /// Gets the project files currently selected in the MideLix projects view.
        /// </summary>
        public IProjectFile[] SelectedFiles { get; }
    }
}
