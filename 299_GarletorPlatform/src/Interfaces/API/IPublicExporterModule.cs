using Garletor.Platform.Interfaces.DI;

namespace Garletor.Platform.Interfaces.API
{
    /// <summary>
    /// Implementations expose module types from the internal container to plugins.
    /// </summary>
    public interface IPublicExporterModule
    {
        /// <summary>
        /// Registers public type(s) for the specific module.
        /// </summary>
        void RegisterPublicTypes(IContainer internalContainer, IPluginContainer pluginContainer);
    }
}
