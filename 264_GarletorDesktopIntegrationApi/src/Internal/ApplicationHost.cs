using System;
using Garletor.Desktop.Platform;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.IntegrationApi.Internal.Adaptors;
using Garletor.Desktop.IntegrationApi.Internal.ExtensionBuilders;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.IntegrationApi.Internal
{
    /// <summary>
    /// Application object for use in the platform API.
    /// </summary>
    internal sealed class ApplicationHost
    {
        /// <summary>
        /// Gets or sets the application object.
        /// </summary>
        internal static AbstractApplication Application
        {
            get
            {
                // Callers that may run before start-up should check IsInitialized first, because
                // this getter throws instead of returning null.
                if (_application == null)
                {
                    throw new NullReferenceException("The application host has not been initialized.");
                }

                return _application;
            }
            // Assigning null puts the host back into the uninitialized state.
            set { _application = value; }
        }

        /// <summary>
        /// Gets a value denoting whether the application host has been initialized.
        /// </summary>
        internal static bool IsInitialized
        {
            get { return _application != null; }
        }

        private static AbstractApplication _application;
    }
}
