using System;

namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// The event raised when files are changed. Used to update the UI.
    /// </summary>
    public class UpdateUiForFilesChanged
    {
        public Guid Guid { get; }

        /// <summary>
        /// Carries a Guid so subscribers can tell which file list the change applies to.
        /// </summary>
        public UpdateUiForFilesChanged(Guid guid)
        {
            Guid = guid;
        }
    }
}
