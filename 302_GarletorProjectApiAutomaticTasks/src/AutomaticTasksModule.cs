/*
 * Wires this module into the dependency container: Initialize runs MinimumAPIFunctionality, which
 * asks the container to register IAutomaticTaskMarker types from this module's own assembly and
 * binds IAutomaticTasksFactory to the Tasks factory; StartServices does nothing.
 */
using Garletor.Core.Globalization;
using Garletor.Platform.Interfaces.DI;
using Garletor.ProjectApi.TaskImplementation;
using System.Diagnostics.CodeAnalysis;

namespace Garletor.ProjectApi.AutomaticTasks
{
    [ExcludeFromCodeCoverage]
    public class AutomaticTasksModule : IModule
    {
        public void Initialize(IContainer container)
        {
            // minimum API functionality
            MinimumAPIFunctionality(container);
        }

        public void MinimumAPIFunctionality(IContainer container)
        {
            var assembly = typeof(AutomaticTasksModule).Assembly;
            container.RegisterAll<IAutomaticTaskMarker>(assembly);
            // Transient lifestyle, so each resolution gets a new factory instance.
            container.Register<IAutomaticTasksFactory, Tasks.AutomaticTasksFactory>(Lifestyle.Transient);
        }

        public void StartServices(IContainer container)
        {
        }
    }
}
