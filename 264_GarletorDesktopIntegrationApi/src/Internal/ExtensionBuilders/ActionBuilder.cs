using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal.Adaptors;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.IntegrationApi.Internal.ExtensionBuilders
{
    /// <summary>
    /// Build <see cref="Platform.CommandBars.IAction"/> extensions.
    /// </summary>
    [ExtensionBuilder(typeof (Extensions.ActionAttribute), typeof (Platform.CommandBars.IAction))]
    internal class ActionBuilder : IExtensionBuilder
    {
        private readonly IStudioWindow _studioWindow;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionBuilder"/> class.
        /// </summary>
        public ActionBuilder(IStudioWindow studioWindow)
        {
            _studioWindow = studioWindow;
        }

        #region IExtensionBuilder Members

        /// <summary>
        /// Builds the specified extension instance.
        /// </summary>
        /// <param name="extension">The extension to be built.</param>
        /// <param name="defaultInstance">The default instance of the extension.</param>
        /// <param name="arguments">The builder arguments.</param>
        /// <returns>The extension instance. If null, the instance will not be added to the extension map.</returns>
        public object Build(IExtension extension, object defaultInstance, ExtensionArguments arguments)
        {
            // The default instance must implement the internal IAction, or the cast throws
            // InvalidCastException. A null passes the cast and reaches the adaptor as null.
            var action = (Extensions.Internal.IAction) defaultInstance;
            // Each build creates a new adaptor bound to the studio window.
            return new InternalActionAdaptor(action, _studioWindow);
        }

        #endregion
    }
}
