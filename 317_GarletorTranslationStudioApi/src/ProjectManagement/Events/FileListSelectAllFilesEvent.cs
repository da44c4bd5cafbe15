namespace Garletor.TranslationStudio.Api.ProjectManagement.Events
{
    /// <summary>
    /// Event that is triggered when we wish to select all rows in the FilesListView.
    /// </summary>
    /// <example>
    /// in the example, the View will subscribe for this event and Selected all the rows within it.
    /// You can use this signature to publish the event:
    /// <code>
    /// var FileListSelectAllFiles = new FileListSelectAllFilesEvent();
    /// EventAggregator.GetEvent<FileListSelectAllFilesEvent>().Publish(FileListSelectAllFiles);
    /// </code>
    /// </example>
    public class FileListSelectAllFilesEvent
    {
    }
}
