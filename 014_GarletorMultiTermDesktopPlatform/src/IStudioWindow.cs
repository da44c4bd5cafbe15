using System;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Settings;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// The application's main window: its views, command bars, services and settings dialogs. Work
    /// for the window's thread goes through Invoke and BeginInvoke.
    /// </summary>
    public interface IStudioWindow : ISynchronizeInvoke
    {
        IStudio Studio { get; }

        /// <summary>
        /// The window's form, to own dialogs.
        /// </summary>
        IWin32Window NativeWindow { get; }

        /// <summary>
        /// The window dialogs use as their owner by default.
        /// </summary>
        IWin32Window DefaultOwnerWindow { get; }

        IServiceContext ServiceContext { get; }

        IActionService ActionService { get; }

        ICommandBars CommandBars { get; }

        IConditionInitializer ConditionInitializer { get; }

        ViewReferenceCollection Views { get; }

        /// <summary>
        /// The view the window shows; setting it switches views (a view may refuse to be left).
        /// </summary>
        IViewReference ActiveView { get; set; }

        event EventHandler ActiveViewChanged;

        bool FullScreenMode { get; set; }

        /// <summary>
        /// True once the window has agreed to close; its docking controls then ignore the panes
        /// being torn down.
        /// </summary>
        bool IsClosing { get; }

        event EventHandler FullScreenModeChanging;

        event EventHandler FullScreenModeChanged;

        StudioWindowFormState WindowState { get; }

        event StudioWindowEventHandler SizeChanged;

        /// <summary>
        /// Raised when a setting of the system (such as a policy) that the window depends on changes.
        /// </summary>
        event EventHandler WindowsSettingChanged;

        void Activate();

        /// <summary>
        /// The window's title.
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// The window is about to close; a handler can cancel it.
        /// </summary>
        event StudioWindowCancelEventHandler Closing;

        /// <summary>
        /// Raised by RaiseExplicitRefresh: the views are to show their data anew.
        /// </summary>
        event EventHandler ExplicitRefresh;

        /// <summary>
        /// Asks the active view to refresh what it shows.
        /// </summary>
        void RaiseExplicitRefresh();

        void ShowUserSettingsDialog();

        ISettingsDialog CreateUserSettingsDialog();

        ISettingsControl CreateSettingsControl(ISettingsBundle settingsBundle, ISettingsUIFilter filter,
            EventHandler<SettingsPageEventArgs> initializingSettingsPage, EventHandler<SettingsPageCategoryEventArgs> initializingSettingsPageCategory);

        ISettingsControl CreateSettingsControl(ISettingsBundle settingsBundle, ISettingsPageCategoryReference rootCategory, ISettingsUIFilter filter,
            EventHandler<SettingsPageEventArgs> initializingSettingsPage, EventHandler<SettingsPageCategoryEventArgs> initializingSettingsPageCategory);

        ISettingsControl CreateSettingsControl(ISettingsBundle settingsBundle, string rootCategoryId, ISettingsUIFilter filter,
            EventHandler<SettingsPageEventArgs> initializingSettingsPage, EventHandler<SettingsPageCategoryEventArgs> initializingSettingsPageCategory);

        void ShowPluginsDialog();

        /// <summary>
        /// Runs the delegate with the given arguments on the user interface thread later.
        /// </summary>
        new IAsyncResult BeginInvoke(Delegate method, params object[] args);
    }
}
