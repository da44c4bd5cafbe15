/*
 * Buffers the markup entities of a table so they can be replayed later as a unit. When a tbl start
 * tag reaches the outer dispatch, StoreTableEntityRoute gives the DrawingContext a fresh Table and
 * stores the tag in it. StoreTableDispatchRoute then hands the tbl entity's type to
 * ActiveDispatchRoutesService together with the StoreTableDispatchConfiguration route list. In
 * that list, the hyperlink route sits before the catch-all StoreTableEntitiesRoute, which stores
 * each entity it is given in the current table. Table is the ordered list of entities that
 * DrawingContext fills.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Tables
{
    internal class StoreTableDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        /// <summary>
        /// Built on the first Routes call and cached, so later calls return the same list and the
        /// same resolved route instances.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public StoreTableDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // StoreTableEntitiesRoute is last and accepts every entity, while the routes before it
            // react only to particular entities.
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<StoreTableEntityRoute>(),
                _container.Resolve<StoreTableDispatchRoute>(),
                _container.Resolve<Hyperlinks.HyperlinkInsideTextBodyRoute>(),
                _container.Resolve<StoreTableEntitiesRoute>()
            });
        }
    }

    internal class StoreTableDispatchRoute : IRoute<Entity>
    {
        private readonly StoreTableDispatchConfiguration _storeTableDispatchConfiguration;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;


        public StoreTableDispatchRoute(StoreTableDispatchConfiguration storeTableDispatchConfiguration,
            ActiveDispatchRoutesService activeDispatchRoutesService)
        {
            _storeTableDispatchConfiguration = storeTableDispatchConfiguration;
            _activeDispatchRoutesService = activeDispatchRoutesService;
        }

        /// <summary>
        /// Matches tbl start and end tags alike, so Handle forwards both to the active dispatch
        /// service.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("tbl"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // Passes the entity's type and this route list, not the entity itself.
            _activeDispatchRoutesService.Process(entity.EntityType, _storeTableDispatchConfiguration);
        }
    }


    internal class StoreTableEntitiesRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;

        public StoreTableEntitiesRoute(DrawingContext drawingContext)
        {
            _drawingContext = drawingContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Accepts any entity, which makes this route the catch-all of the stored-table route
            // list.
            return true;
        }

        public void Handle(Entity entity)
        {
            _drawingContext.StoreTableEntity(entity);
        }
    }

    internal class StoreTableEntityRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;

        public StoreTableEntityRoute(DrawingContext drawingContext)
        {
            _drawingContext = drawingContext;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("tbl"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // Only a start tag opens a new table; other tbl entities are ignored by this route.
            if (entity.IsStartTag())
            {
                // The table is replaced before the tag is stored, so the tbl start tag becomes the
                // first entity of the new table.
                _drawingContext.SetTable(new Table());
                _drawingContext.StoreTableEntity(entity);
            }
        }
    }

    /// <summary>
    /// Holds the entities of one table in arrival order. TableContentProcessor publishes them in
    /// that order. Only the property setter is private; the list itself can be added to.
    /// </summary>
    internal class Table
    {
        public List<Entity> Entities { get; private set; }

        public Table()
        {
            Entities = new List<Entity>();
        }
    }
}
