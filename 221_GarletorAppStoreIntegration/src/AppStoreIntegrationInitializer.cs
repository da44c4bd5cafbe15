/*
 * Runs once at studio startup as an exported IStudioStartupAction. It loads the app-store settings
 * and keeps the WPF application alive until it is shut down explicitly. It then points the
 * CachedImage file cache at the plugin image-cache folder and empties that folder of files it can
 * open. Last, it hooks the studio window's Activated event, so plugins are fetched on the first
 * activation only. The handler unsubscribes itself, so later activations do not fetch again.
 */
using CachedImage;
using Garletor.AppStoreIntegration.Helpers.Interface;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces;
using Garletor.Platform.UI.Extensions;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows;

namespace Garletor.AppStoreIntegration
{
    [ExcludeFromCodeCoverage]
    [Export(typeof(IStudioStartupAction))]
    public class AppStoreIntegrationInitializer : IStudioStartupAction
    {

        private readonly IStudioWindow _window;

        private readonly IPluginPaths _pluginPaths;
        private readonly IDirectory _directory;
        private readonly IFile _file;
        private readonly IAppStoreIntegration _appStoreIntegration;


        [ImportingConstructor]
        public AppStoreIntegrationInitializer(IAppStoreIntegration appstoreIntegration, IPluginPaths pluginPaths,
            IStudioWindow window, IDirectory directory, IFile file)
        {
            _appStoreIntegration = appstoreIntegration;
            _pluginPaths = pluginPaths;
            _window = window;
            _directory = directory;
            _file = file;
        }

        public void Execute()
        {
            _appStoreIntegration.Initialize();

            SetApplicationShutdownMode();
            FileCache.AppCacheMode = FileCache.CacheMode.Dedicated;
            FileCache.AppCacheDirectory = _pluginPaths.ImageCacheFolder;

            ClearImageCache();

            _window.Activated += OnStudioWindowCreated;
        }

        /// <summary>
        /// Constructing a WPF Application when none exists makes Application.Current non-null, so
        /// the shutdown mode can then be set on it. OnExplicitShutdown keeps the process running
        /// when windows close, until Shutdown is called.
        /// </summary>
        private static void SetApplicationShutdownMode()
        {
            if (System.Windows.Application.Current == null)
            {
                var app = new System.Windows.Application();
            }
            Application.Current?.Dispatcher.BeginInvokeOrExecute(() =>
            {
                // The mode is set through the application's Dispatcher, because Application
                // members belong to its UI thread.
                Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            });
        }

        private void ClearImageCache()
        {
            var path = _pluginPaths.ImageCacheFolder;

            // A missing folder means there is nothing to clear, and it is not created here.
            if (!_directory.Exists(path))
            {
                return;
            }

            // Retrieve all files in the directory
            string[] files = _directory.GetFiles(path);
            foreach (string filePath in files)
            {
                // Files still held by another reader or writer are skipped rather than deleted, so
                // one busy image does not stop the rest of the cleanup.
                if (!IsLockedFile(filePath))
                {
                    _file.Delete(filePath);
                }
            }
        }

        private bool IsLockedFile(string path)
        {
            try
            {
                // The read-only open is only a probe, and the stream is closed at once.
                using (IFileStream fs = _file.Open(path, FileMode.Open, FileAccess.Read))
                {
                    fs.Close();
                }
            }
            catch (IOException)
            {
                // Any IOException counts as locked. FileNotFoundException derives from
                // IOException, so a file that vanishes between listing and probing is also
                // skipped.
                return true;
            }

            return false;
        }

        private void OnStudioWindowCreated(IStudioWindow window)
        {
            _appStoreIntegration.FetchPlugins();
            // Detaching here means FetchPlugins runs once for each time Execute subscribes, not on
            // every window activation.
            window.Activated -= OnStudioWindowCreated;
        }
    }
}
