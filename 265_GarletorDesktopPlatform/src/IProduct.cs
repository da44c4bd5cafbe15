using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Specefies required plugins to be loaded and whether or not third party plugins
    /// may be used.
    /// </summary>
    public interface IProduct
    {
        /// <summary>
        /// Gets a value speciefing the plugins required by the set product.
        /// </summary>
        PluginId[] RequiredPlugins { get; }

        /// <summary>
        /// Gets a value specifying whether or not third party plugins should
        /// be loaded.
        /// </summary>
        bool AllowThirdPartyPlugins { get; }
    }
}
