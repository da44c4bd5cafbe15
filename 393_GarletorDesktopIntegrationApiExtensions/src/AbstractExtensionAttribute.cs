using System;
using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.IntegrationApi.Extensions
{
    /// <summary>
    /// An extension a plug-in declares on a class, with the context type it belongs to (a view, or none).
    /// </summary>
    public abstract class AbstractContextExtensionAttribute : ExtensionAttribute
    {
        protected AbstractContextExtensionAttribute()
        {
        }

        protected AbstractContextExtensionAttribute(string id, string name, string description)
            : base(id, name, description)
        {
        }

        /// <summary>
        /// The view class the extension belongs to; null for the whole application.
        /// </summary>
        public Type ContextByType { get; set; }
    }
}

namespace Garletor.Desktop.IntegrationApi.Extensions
{
    /// <summary>
    /// A command bar item a plug-in declares: an action or a ribbon group.
    /// </summary>
    public abstract class AbstractCommandBarItemAttribute : AbstractContextExtensionAttribute
    {
        protected AbstractCommandBarItemAttribute()
        {
        }

        protected AbstractCommandBarItemAttribute(string id, string name, string description)
            : base(id, name, description)
        {
        }
    }
}
