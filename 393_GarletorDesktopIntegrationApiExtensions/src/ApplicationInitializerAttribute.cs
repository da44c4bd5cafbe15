using System;
using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.IntegrationApi.Extensions
{
    /// <summary>
    /// Declares a plug-in class that runs once the application has started (an
    /// IApplicationInitializer).
    /// </summary>
    [ExtensionPointInfo("Application initializers", ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationInitializerAttribute : ExtensionAttribute
    {
    }
}
