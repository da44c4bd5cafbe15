/*
 * Creates a SimpleInjector-backed dependency-injection container and has each listed module
 * register its minimum API types into it before returning it.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Platform.Interfaces.DI;

namespace Garletor.ProjectApi
{
    public class APIBootstrapper : IAPIBootstrapper
    {
        public IContainer RegisterMinimumAPIFunctionalityTypes()
        {
            //setup our DI
            IContainer container = new SimpleInjectorContainerWrapper();
            // The cast cannot yield null, since the container was just created as this wrapper
            // type.
            RegisterMinimumAPIFunctionalityModules(container as SimpleInjectorContainerWrapper);
            return container;
        }

        /// <summary>
        /// Modules register in list order: platform first, then server connection plugin.
        /// </summary>
        private readonly IEnumerable<IModule> _modules = new List<IModule>
        {
            new PlatformModule(),
            new ServerConnectionPluginModule(),
        };

        private void RegisterMinimumAPIFunctionalityModules(SimpleInjectorContainerWrapper container)
        {
            foreach (var module in _modules)
            {
                module.MinimumAPIFunctionality(container);
            }
        }
    }
}
