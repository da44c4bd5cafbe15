using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.IntegrationApi.Internal.ExtensionBuilders
{
    /// <summary>
    /// Build <see cref="Platform.CommandBars.IAction"/> extensions.
    /// </summary>
    [ExtensionBuilder(typeof(BindActionAttribute), typeof(Platform.CommandBars.IAction))]
    internal class BindedActionBuilder : IExtensionBuilder
    {
        private readonly IActionService _actionService;

        /// <summary>
        /// Initializes a new instance of the <see cref="BindedActionBuilder"/> class.
        /// </summary>
        public BindedActionBuilder(IActionService actionService)
        {
            _actionService = actionService;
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
            // The default instance is ignored. The action comes from the action service by the
            // extension's id, so that action must already be registered under the same id.
            return _actionService.GetAction(extension.ExtensionAttribute.Id);
        }

        #endregion
    }
}
