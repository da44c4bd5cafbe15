using Garletor.Core.PluginFramework.Integration;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Platform.Interfaces;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Internal
{
    /// <summary>
    /// Runs the plug-ins' application initializers (<see cref="ApplicationInitializerAttribute"/>) once the application
    /// has started and its main window is up, the end of the start-up sequence they wait for.
    /// </summary>
    public sealed class ApplicationInitializersStartupAction : IStudioStartupAction
    {
        public void Execute()
        {
            foreach (var initializer in ExtensionsFactory.Create<ApplicationInitializerAttribute, IApplicationInitializer>())
            {
                initializer.Execute();
            }
        }
    }
}
