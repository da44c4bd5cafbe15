using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces;
using Garletor.Desktop.Platform.Implementation;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// The running application: its main window, its start and its end.
    /// </summary>
    public interface IStudio : ISynchronizeInvoke
    {
        IStudioWindow ActiveWindow { get; }

        /// <summary>
        /// The window dialogs use as their owner by default.
        /// </summary>
        IWin32Window DefaultOwnerWindow { get; }

        INetworkConnectivity NetworkConnectivity { get; }

        IVersionManager VersionManager { get; }

        bool IsSecureMode { get; }

        bool SecureModeAvailable { get; }

        /// <summary>
        /// Raised once the main window is created.
        /// </summary>
        event EventHandler WindowCreated;

        /// <summary>
        /// Loads the plug-ins, parses the command line, opens the main window and runs the start-up actions.
        /// </summary>
        void Run(ISplashScreen splashScreen, IPluginLoaderService pluginLoaderService, ICommandLineParsingService commandLineParsingService,
            IUserSettingsService userSettingsService, IEnumerable<IStudioStartupAction> startupActions, ILicensingService licensingService);

        void Close();

        /// <summary>
        /// Runs <paramref name="method"/> (taking no arguments) on the UI thread, later.
        /// </summary>
        IAsyncResult BeginInvoke(Delegate method);

        void Restart();

        /// <summary>
        /// Restarts the application with the given command line; false when the restart was
        /// cancelled (for instance by the user when asked to save).
        /// </summary>
        bool Restart(params string[] commandLineArguments);

        /// <summary>
        /// The registry of the loaded plug-ins.
        /// </summary>
        Garletor.Core.PluginFramework.IPluginRegistry PluginRegistry { get; }

        System.Drawing.Icon ApplicationIcon { get; set; }

        /// <summary>
        /// The colour scheme of the application's windows.
        /// </summary>
        IApplicationLookAndFeel ApplicationLookAndFeel { get; }
    }
}
