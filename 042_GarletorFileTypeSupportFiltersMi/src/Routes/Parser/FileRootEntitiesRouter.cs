/*
 * Sends an entity to the single route registered under its name, but only if that route also
 * accepts it through CanHandle.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class FileRootEntitiesRouter : IRoute<Entity>
    {
        private readonly Dictionary<string, IRoute<Entity>> _fileRootEntitiesRoutes;

        public FileRootEntitiesRouter(Dictionary<string, IRoute<Entity>> fileRootEntitiesRoutes)
        {
            _fileRootEntitiesRoutes = fileRootEntitiesRoutes;
        }

        public void Handle(Entity entity)
        {
            // The lookup uses the dictionary's own key comparer. If no route is registered for the
            // name, or the found route declines the entity, the entity is left unhandled and no
            // error is raised.
            if (_fileRootEntitiesRoutes.TryGetValue(entity.Name, out IRoute<Entity> dispatchRoute) &&
                dispatchRoute.CanHandle(entity))
            {
                dispatchRoute.Handle(entity);
            }
        }

        /// <summary>
        /// This is always true, so the router itself is always eligible, and the real selection
        /// happens inside Handle.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return true;
        }
    }
}
