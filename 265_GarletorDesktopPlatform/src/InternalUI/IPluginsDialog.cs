using System;

namespace Garletor.Desktop.Platform.InternalUI
{
    /// <summary>
    /// Represents a dialog for managing plug-ins
    /// </summary>
    interface IPluginsDialog : IDialog, IDisposable
    {
        /// <summary>
        /// Does the current plug-in configuration require an application restart?
        /// </summary>
        bool RequiresRestart { get; }
    }
}
