using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.InternalUI
{
    /// <summary>
    /// The form of the application's main window: it shows the window's views in its explorer
    /// bar and view area, and its command bars.
    /// </summary>
    public interface IStudioWindowForm : IWin32Window, ISynchronizeInvoke
    {
        event EventHandler Load;

        event EventHandler Shown;

        event EventHandler SizeChanged;

        event EventHandler Activated;

        event CancelEventHandler Closing;

        event EventHandler Closed;

        /// <summary>
        /// Raised when the system settings (such as the colours) change.
        /// </summary>
        event EventHandler WindowsSettingChanged;

        /// <summary>
        /// The window the form shows; set before the views are loaded.
        /// </summary>
        IStudioWindow StudioWindow { get; set; }

        ICommandBars CommandBars { get; }

        IWin32Window NativeWindow { get; }

        string Title { get; set; }

        Icon Icon { get; set; }

        Rectangle Bounds { set; }

        Rectangle SavedBounds { get; set; }

        StudioWindowFormState WindowState { get; set; }

        bool FullScreenMode { get; set; }

        int ExplorerBarSplitterDistance { get; set; }

        bool ExplorerBarExpanded { get; set; }

        bool IsDisposed { get; }

        /// <summary>
        /// Adds a group to the explorer bar for each of the window's views.
        /// </summary>
        void LoadViews();

        void UpdateViewState();

        void UpdateViewState(IView view);

        /// <summary>
        /// Shows the window's active view.
        /// </summary>
        void UpdateActiveView();

        object Invoke(Delegate method);

        IAsyncResult BeginInvoke(Delegate method);

        void Show();

        void Hide();

        void Activate();

        void Close();
    }
}
