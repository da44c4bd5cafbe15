using System;
using System.IO;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Platform.Interfaces.DI;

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

        public static SimpleInjectorContainerWrapper Create()
        {
            IsolateUserData();
            var container = new SimpleInjectorContainerWrapper();
            new PlatformModule().MinimumAPIFunctionality(container);
            new ServerConnectionPluginModule().MinimumAPIFunctionality(container);
            // The user management client waits on the server API client's V2 user management client
            // (236); the connection service only pings through it.
            container.Register<IUserManagerClientFactory>(() => new NoUserManagerClients(), Lifestyle.Singleton);
            return container;
        }

        private sealed class NoUserManagerClients : IUserManagerClientFactory
        {
            public IUserManagerClient Create(string baseAddress, UserCredentials credentials = null)
            {
                throw new NotSupportedException();
            }
        }
    }
}
