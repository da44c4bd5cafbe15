using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.PluginFramework;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// The running application: its plug-ins, its main window, and its start and end. Work for the
    /// user interface thread goes through Invoke and BeginInvoke.
    /// </summary>
    public interface IStudio : ISynchronizeInvoke
    {
        /// <summary>
        /// True from the moment the main window is shown until the application ends.
        /// </summary>
        bool IsRunning { get; }

        IPluginRegistry PluginRegistry { get; }

        IFunctionalityFilter FunctionalityFilter { get; }

        /// <summary>
        /// The filters that decide how an exception is shown to the user.
        /// </summary>
        ExceptionDisplayFilterCollection ExceptionDisplayFilters { get; }

        /// <summary>
        /// The plug-ins that make up the product, as opposed to those the user added.
        /// </summary>
        PluginId[] SystemPluginIds { get; }

        IStudioWindow ActiveWindow { get; }

        /// <summary>
        /// The window dialogs use as their owner when no other is given: the main window once it
        /// exists, else the splash screen.
        /// </summary>
        IWin32Window DefaultOwnerWindow { get; }

        IApplicationLookAndFeel ApplicationLookAndFeel { get; }

        IVersionManager VersionManager { get; }

        Icon ApplicationIcon { get; set; }

        Image AboutDialogImage { get; set; }

        bool ShowThirdPartyLicenseInAboutDialog { get; set; }

        /// <summary>
        /// Loads the plug-ins, opens the main window and runs the application until it is closed.
        /// </summary>
        void Run();

        /// <summary>
        /// Closes the main window and so ends the application.
        /// </summary>
        void Close();

        /// <summary>
        /// Starts the application again, as it was started, and closes this instance.
        /// </summary>
        void Restart();

        /// <summary>
        /// Lets the user pick the user interface language, which takes effect after a restart.
        /// </summary>
        void ShowUserInterfaceLanguageDialog();

        /// <summary>
        /// The command line the application was started with, as its command line processors read it.
        /// </summary>
        CommandLineArguments CommandLineArguments { get; }

        /// <summary>
        /// The user chose another user interface language (it takes effect when the application starts again).
        /// </summary>
        event EventHandler<UserInterfaceLanguageChangedEventArgs> UserInterfaceLanguageChanged;

        /// <summary>
        /// Runs the delegate with the given arguments on the user interface thread later.
        /// </summary>
        new IAsyncResult BeginInvoke(Delegate method, params object[] args);
    }
}
