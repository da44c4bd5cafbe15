using IViewFactory = Garletor.Desktop.IntegrationApi.Extensions.IViewFactory;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Exposes the public <see cref="IDockingViewConfiguration"/> meta-data.
    /// </summary>
    /// <remarks>
    /// This allows us to query the configuration properties without invoking <see cref="IViewFactory.CreateView"/>
    /// </remarks>
    public interface IDockingViewConfigurationReference
    {
        /// <summary>
        /// Gets the configuration identifier.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets the configuration name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the configuration description.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets the desktop view configuration object.
        /// </summary>
        IDockingViewConfiguration Configuration { get; }
    }
}
