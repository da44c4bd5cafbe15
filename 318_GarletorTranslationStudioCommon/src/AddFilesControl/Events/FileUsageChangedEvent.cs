namespace Garletor.TranslationStudio.Common.AddFilesControl.Events
{
    /// <summary>
    /// Event to update the project files list after the change of the file usage
    /// </summary>
    public class FileUsageChangedEvent
    {
    }
}
