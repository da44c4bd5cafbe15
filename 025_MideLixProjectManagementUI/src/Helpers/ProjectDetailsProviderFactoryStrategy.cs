/*
 * Chooses a project details provider factory by asking each injected factory, in enumeration
 * order, whether it supports the project. It returns the first that does, or a new local project
 * factory when none do.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;

namespace MideLix.ProjectManagement.UI.Helpers
{
    public class ProjectDetailsProviderFactoryStrategy : IProjectDetailsProviderFactoryStrategy
    {
        private readonly IEnumerable<IProjectDetailsProviderFactory> _factories;

        public ProjectDetailsProviderFactoryStrategy(IEnumerable<IProjectDetailsProviderFactory> factories)
        {
            _factories = factories;
        }

        public IProjectDetailsProviderFactory CreateProjectDetailsProviderFactory(IProject project)
        {
            // Walked on every call. When two factories support the same project, the earlier one
            // wins.
            foreach (var factory in _factories)
            {
                if (factory.IsProjectSupported(project))
                {
                    return factory;
                }
            }

            return new LocalProjectDetailsProviderFactory();
        }
    }
}
