using System;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;

namespace Garletor.Desktop.IntegrationApi.Extensions.Internal
{
    /// <summary>
    /// Binds a class to one of the application's own actions, found by the extension's id.
    /// </summary>
    [ExtensionPointInfo("Bound actions", ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BindActionAttribute : ExtensionAttribute
    {
        public BindActionAttribute()
        {
        }

        public BindActionAttribute(string id)
        {
            Id = id;
        }

        /// <summary>
        /// A bound action is known by the id of the application's action it binds to and shows that action's text:
        /// it needs no name of its own.
        /// </summary>
        protected override void ValidateName(IExtensionAttributeInfo info, IExtensionValidationContext context)
        {
        }
    }
}
