using System;

namespace Garletor.Platform.Interfaces.UI
{
    /// <summary>
    /// What the exception dialog shows.
    /// </summary>
    public class ExceptionDialogData
    {
        public string Message { get; set; }

        public Exception Exception { get; set; }

        public bool ShowErrorDetails { get; set; }
    }

    /// <summary>
    /// Filled by the plug-in management dialog: whether the changes made need a restart.
    /// </summary>
    public class PluginDialogData
    {
        public bool RequiresRestart { get; set; }
    }
}
