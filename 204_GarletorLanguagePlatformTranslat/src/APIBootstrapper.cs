/*
 * Builds a dependency-injection container with only the minimum API registrations: it creates a
 * SimpleInjector wrapper, lets each module in a fixed list register its types into it, then
 * returns it.
 */
using System.Collections.Generic;
using Garletor.Platform.Interfaces.DI;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.ServerConnectionPlugin;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
    internal class APIBootstrapper : IAPIBootstrapper
    {
        /// <summary>
        /// Modules register in list order, platform module first, each time the container is built.
        /// </summary>
        private readonly IEnumerable<IModule> _modules = new List<IModule>
        {
            new PlatformModule(), new ServerConnectionPluginModule()
        };

        public IContainer RegisterMinimumAPIFunctionalityTypes()
        {
            // Each call makes a new container, so registrations are not shared between calls.
            var container = new SimpleInjectorContainerWrapper();

            RegisterMinimumAPIFunctionalityModules(container);

            return container;
        }

        private void RegisterMinimumAPIFunctionalityModules(SimpleInjectorContainerWrapper container)
        {
            foreach (var module in _modules)
            {
                module.MinimumAPIFunctionality(container);
            }
        }
    }
}
