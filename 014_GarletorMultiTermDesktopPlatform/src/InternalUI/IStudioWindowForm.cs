using System;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.InternalUI
{
    /// <summary>
    /// The form of the main window: its command bars, the list of views and the area that shows the
    /// active view. <see cref="Implementation.StudioWindow"/> drives it.
    /// </summary>
    internal interface IStudioWindowForm : IDisposable
    {
        Form Form { get; }

        ICommandBars CommandBars { get; }

        string Title { get; set; }

        StudioWindowFormState WindowState { get; set; }

        bool FullScreenMode { get; set; }

        /// <summary>
        /// Adds the window's views to the list of views.
        /// </summary>
        void LoadViews();

        /// <summary>
        /// Shows the window's active view (or none).
        /// </summary>
        void UpdateActiveView();

        /// <summary>
        /// Brings the list of views in line with the views' availability.
        /// </summary>
        void UpdateViewState();

        event EventHandler Shown;

        event EventHandler SizeChanged;

        event EventHandler Activated;

        event CancelEventHandler Closing;

        event EventHandler Closed;
    }
}
