namespace Garletor.TranslationStudio.Common.AddFilesControl.Events
{
    /// <summary>
    /// Event to notify "remove file from merge file" operation has been completed 
    /// </summary>
    public class FileFromMergeFileRemovedEvent
    {
        
    }
}
