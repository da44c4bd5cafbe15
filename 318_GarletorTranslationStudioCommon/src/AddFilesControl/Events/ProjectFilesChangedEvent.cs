namespace Garletor.TranslationStudio.Common.AddFilesControl.Events
{
    /// <summary>
    /// Event to report that the project files list has changed
    /// </summary>
    public class ProjectFilesChangedEvent
    {
        /// <summary>
        /// By default the whole list is reported as changed.
        /// </summary>
        public ProjectFilesChangedEvent()
        {
            All = true;
        }

        public bool All { get; set; }
    }
}
