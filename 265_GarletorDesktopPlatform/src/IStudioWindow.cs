using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// The application's main window: its views, command bars and services. Work for the window's
    /// thread goes through Invoke and BeginInvoke.
    /// </summary>
    public interface IStudioWindow : ISynchronizeInvoke
    {
        /// <summary>
        /// The window's form, to own dialogs.
        /// </summary>
        IWin32Window NativeWindow { get; }

        /// <summary>
        /// The window dialogs use as their owner by default.
        /// </summary>
        IWin32Window DefaultOwnerWindow { get; }

        IServiceContext ServiceContext { get; }

        IUserSettingsService UserSettingsService { get; }

        IActionService ActionService { get; }

        ICommandBars CommandBars { get; }

        /// <summary>
        /// The registry of the command bar extensions of the application and its plug-ins.
        /// </summary>
        ICommandBarRegistry CommandBarRegistry { get; }

        /// <summary>
        /// Whether the window is maximized, minimized or normal.
        /// </summary>
        InternalUI.StudioWindowFormState WindowState { get; }

        /// <summary>
        /// Raised when the window's size changes.
        /// </summary>
        event StudioWindowEventHandler SizeChanged;

        /// <summary>
        /// The window's views by id.
        /// </summary>
        IDictionary<string, IView> Views { get; }

        IView ActiveView { get; set; }

        /// <summary>
        /// Brings the window to the front and gives it the focus.
        /// </summary>
        void Activate();

        bool IsActiveView(string viewId);

        event EventHandler ActiveViewChanged;

        /// <summary>
        /// The text shown in the status bar.
        /// </summary>
        string StatusMessage { get; set; }

        bool FullScreenMode { get; set; }

        event CancelEventHandler FullScreenModeChanging;

        event EventHandler FullScreenModeChanged;

        bool IsInitialized { get; }

        event EventHandler Initialized;

        bool IsClosing { get; }

        event CancelEventHandler Closing;

        event EventHandler Activated;

        event EventHandler LicenseActivated;

        event ViewPartEventHandler ViewPartShown;

        void ShowUserSettingsDialog();

        object Invoke(Delegate method);

        IAsyncResult BeginInvoke(Delegate method);
    }
}
