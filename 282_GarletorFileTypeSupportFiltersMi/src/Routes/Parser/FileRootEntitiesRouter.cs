using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    /// <summary>
    /// Is in charge of routing an entity that belongs to the file root, so other consumers can process it.
    /// </summary>
    internal class FileRootEntitiesRouter
    {
        private readonly Dictionary<string, Action<Entity>> _fileRootEntitiesRoutes;

        public FileRootEntitiesRouter(Dictionary<string, Action<Entity>> fileRootEntitiesRoutes)
        {
            _fileRootEntitiesRoutes = fileRootEntitiesRoutes;
        }
       
        /// <summary>
        /// Entity names without a registered route are ignored, so unknown root elements pass
        /// through with no effect.
        /// </summary>
        public void Handle(Entity entity)
        {
            Action<Entity> entityRoutingAction;
            if (_fileRootEntitiesRoutes.TryGetValue(entity.Name, out entityRoutingAction))
            {
                entityRoutingAction(entity);
            }
        }
    }
}
