/*
 * Process-wide single instance, created on first access through Lazy, which asks ExtensionsFactory
 * to build the AbstractController objects for extensions marked with ViewPartAttribute.
 */
namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    using System;
    using Core.PluginFramework;
    using Core.PluginFramework.Integration;
    using Garletor.Desktop.IntegrationApi.Extensions.Internal;

    using Extensions;

    public sealed class ViewPartRegistry
    {
        static readonly Lazy<ViewPartRegistry> _instance = new Lazy<ViewPartRegistry>(() =>
            {
                return new ViewPartRegistry();
            });

        private ViewPartRegistry()
        {
        }

        public static ViewPartRegistry Instance
        {
            get
            {
                return _instance.Value;
            }
        }

        /// <summary>
        /// The viewId argument is not used in the call below; the controllers requested do not
        /// depend on which view asks.
        /// </summary>
        public void LoadViewParts(string viewId)
        {
            ExtensionsFactory.Create<ViewPartAttribute, AbstractController>();         
        }
    }
}
