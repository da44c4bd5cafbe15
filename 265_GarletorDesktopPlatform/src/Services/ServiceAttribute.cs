using System;
using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.Platform.Services
{
    /// <summary>
    /// Specifies a service provider.
    /// </summary>
    [ExtensionPointInfo("Services", ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : ExtensionAttribute
    {
        /// <summary>
        /// Defaults to the first ServiceScope value when only the parameterless constructor is
        /// used.
        /// </summary>
        private ServiceScope _scope;
        private string _viewId;

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceAttribute"/> class.
        /// </summary>
        public ServiceAttribute()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceAttribute"/> class.
        /// </summary>
        /// <param name="scope">The scope of what the service applies to.</param>
        public ServiceAttribute(ServiceScope scope)
        {
            _scope = scope;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceAttribute"/> class.
        /// </summary>
        /// <param name="viewId">The id of the view that the service must handle.</param>
        public ServiceAttribute(string viewId)
        {
            // Giving a view id always sets the scope to View, so the scope and id agree from the
            // start.
            _scope = ServiceScope.View;
            _viewId = viewId;
        }

        /// <summary>
        /// Gets or sets the scope of what the service applies to.
        /// </summary>
        /// <value>The scope of what the service applies to.</value>
        public ServiceScope Scope
        {
            // Scope and ViewId are set on their own, so a later setter call can leave a view id
            // with a scope other than View.
            get { return _scope; }
            set { _scope = value; }
        }

        /// <summary>
        /// Gets or sets the id of the view that this service must handle.
        /// </summary>
        public string ViewId
        {
            get { return _viewId; }
            set { _viewId = value; }
        }
    }
}
