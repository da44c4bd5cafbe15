using System;
using System.Drawing;

namespace Garletor.Desktop.Platform.InternalUI
{
    /// <summary>
    /// Represents a dialog for displaying console output in a text box
    /// </summary>
    public interface IConsoleDialog : IDialog, IDisposable
    {        
        /// <summary>
        /// Title
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Main message text
        /// </summary>
        string Message { get; set; }

        /// <summary>
        /// Icon
        /// </summary>
        Icon Icon { get; set; }
    }
}
