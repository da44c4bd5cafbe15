using System;
using System.IO;
using System.Reflection;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.ServerConnectionPlugin;

namespace ServerConnection.Tests
{
    /// <summary>
    /// The container the translation memory API builds (the platform's and the server connection's
    /// registrations for running without a user interface), with the user's data in a folder of its own.
    /// </summary>
    internal static class TestContainer
    {
        private static readonly object Sync = new object();
        private static bool _isolated;

        /// <summary>
        /// Points the per-user application data (where the identity cache keeps the servers) at a
        /// temporary folder, once a test run.
        /// </summary>
        public static void IsolateUserData()
        {
            lock (Sync)
            {
                if (_isolated)
                {
                    return;
                }
                string folder = Path.Combine(Path.GetTempPath(), "ServerConnection.Tests." + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
                _isolated = true;
            }
        }

        private static readonly Lazy<SimpleInjectorContainerWrapper> Api = new Lazy<SimpleInjectorContainerWrapper>(() =>
        {
            var container = Create();
            // The installed program's folder (here one without plug-ins), which an API host hands the
            // plug-in manager.
            string installPath = Path.Combine(Path.GetTempPath(), "ServerConnection.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(installPath, "Plugins"));
            typeof(StudioPluginManager).GetProperty("InstallPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, installPath);
            StudioPluginManager.SetPluginRegistryAtAPI(container);
            return container;
        });

        /// <summary>
        /// The container the plug-in manager hands out in the API mode (once a test run), as an API
        /// host starts it: the clients the translation memory API builds resolve their services there.
        /// </summary>
        public static SimpleInjectorContainerWrapper StartApi()
        {
            return Api.Value;
        }

        public static SimpleInjectorContainerWrapper Create()
        {
            IsolateUserData();
            var container = new SimpleInjectorContainerWrapper();
            new PlatformModule().MinimumAPIFunctionality(container);
            new ServerConnectionPluginModule().MinimumAPIFunctionality(container);
            return container;
        }
    }
}
