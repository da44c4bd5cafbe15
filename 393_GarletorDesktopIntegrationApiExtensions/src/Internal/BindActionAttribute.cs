using System;
using Garletor.Core.PluginFramework;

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
    }
}
