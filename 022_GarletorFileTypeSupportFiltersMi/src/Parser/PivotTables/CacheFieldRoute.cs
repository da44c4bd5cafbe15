/*
 * Sets the source type and the field count on the current pivot table's cache while a pivot cache
 * definition is read. Two dispatch routes, one for cacheSource and one for consolidation, mark
 * their element handled and hand its entity type to ActiveDispatchRoutesService together with a
 * narrower route set. Each set is built lazily from the container and includes its own dispatch
 * route, so the element's closing tag still matches inside the nested set. The plain routes write
 * into the shared PivotTableParserContext, so CurrentPivotTable and its PivotCache must already be
 * set when these elements arrive.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables
{
    /// <summary>
    /// Each cacheField start tag adds one to the current cache's field count, so a cache with three
    /// cacheField elements raises the count by three.
    /// </summary>
    internal class CacheFieldRoute : IRoute<Entity>
    {
        private readonly PivotTableParserContext _pivotTableParserContext;

        public CacheFieldRoute(PivotTableParserContext pivotTableParserContext)
        {
            _pivotTableParserContext = pivotTableParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are rejected so that an element with separate opening and closing tags is
            // counted once rather than twice.
            if (!entity.LocalNameIs("cacheField") || entity.IsEndTag())
                return false;

            return true;
        }

        public void Handle(Entity entity)
        {
            _pivotTableParserContext.CurrentPivotTable.PivotCache.IncrementCacheFieldsCount();
        }
    }

    internal class CacheSourceDispatchConfiguration : Core.Routes.DispatchConfiguration.IDispatchRoutesConfiguration
    {
        private readonly Core.Infrastructure.Container _container;
        /// <summary>
        /// Built on the first call to Routes and then reused, so the container resolves these
        /// routes once per configuration instance.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public CacheSourceDispatchConfiguration(Core.Infrastructure.Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Resolving in Routes rather than in the constructor lets CacheSourceDispatchRoute
            // take this configuration as a constructor dependency while also appearing in its
            // list. ConsolidationDispatchRoute is listed so that a consolidation child can open
            // its own narrower set.
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
                                             {
                                                 _container.Resolve<CacheSourceDispatchRoute>(),
                                                 _container.Resolve<CacheSourceRoute>(),
                                                 _container.Resolve<WorksheetSourceRoute>(),
                                                 _container.Resolve<ConsolidationDispatchRoute>(),
                                                 _container.Resolve<ConsolidationRoute>(),
                                             });
        }
    }

    internal class CacheSourceDispatchRoute : IRoute<Entity>
    {
        private readonly Core.Context.DispatchContext _dispatchContext;
        private readonly Core.Services.ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly CacheSourceDispatchConfiguration _dispatchConfiguration;

        public CacheSourceDispatchRoute(Core.Context.DispatchContext dispatchContext,
                                        Core.Services.ActiveDispatchRoutesService activeDispatchRoutesService,
                                        CacheSourceDispatchConfiguration dispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are not excluded, so the closing cacheSource is also marked handled and
            // passed to Process with its entity type.
            if (!entity.LocalNameIs("cacheSource"))
                return false;

            return true;
        }

        public void Handle(Entity entity)
        {
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }

    internal class CacheSourceRoute : IRoute<Entity>
    {
        private const string TypeAttribute = "type";
        private const string ExternalType = "external";
        private readonly PivotTableParserContext _pivotTableParserContext;

        public CacheSourceRoute(PivotTableParserContext pivotTableWriterContext)
        {
            _pivotTableParserContext = pivotTableWriterContext;
        }

        public bool CanHandle(Entity entity)
        {
            // This matches the same start tag as CacheSourceDispatchRoute, which is listed ahead
            // of it in the cache source route set.
            if (!entity.LocalNameIs("cacheSource") || entity.IsEndTag())
                return false;

            return true;
        }

        public void Handle(Entity entity)
        {
            var value = entity.GetAttributeValue(TypeAttribute);
            // The comparison is an exact, case-sensitive string match. Any value other than
            // external leaves SourceType as it already was.
            if (value == ExternalType)
                _pivotTableParserContext.CurrentPivotTable.PivotCache.Source.SourceType =
                    Grid.PivotTables.PivotCacheSourceTypes.External;
        }
    }

    internal class ConsolidationDispatchConfiguration : Core.Routes.DispatchConfiguration.IDispatchRoutesConfiguration
    {
        private readonly Core.Infrastructure.Container _container;
        private List<IRoute<Entity>> _handlers;

        public ConsolidationDispatchConfiguration(Core.Infrastructure.Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The nested set holds only this dispatch route and RangeSetRoute, resolved once and
            // cached like the other configurations.
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
                                             {
                                                 _container.Resolve<ConsolidationDispatchRoute>(),
                                                 _container.Resolve<RangeSetRoute>()
                                             });
        }
    }

    internal class ConsolidationDispatchRoute : IRoute<Entity>
    {
        private readonly Core.Context.DispatchContext _dispatchContext;
        private readonly Core.Services.ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly ConsolidationDispatchConfiguration _dispatchConfiguration;

        public ConsolidationDispatchRoute(Core.Context.DispatchContext dispatchContext,
                                          Core.Services.ActiveDispatchRoutesService activeDispatchRoutesService,
                                          ConsolidationDispatchConfiguration dispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags pass here too, so the closing consolidation tag is marked handled and
            // passed to Process.
            if (!entity.LocalNameIs("consolidation"))
                return false;

            return true;
        }

        public void Handle(Entity entity)
        {
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }

    internal class ConsolidationRoute : IRoute<Entity>
    {
        private readonly PivotTableParserContext _pivotTableParserContext;

        public ConsolidationRoute(PivotTableParserContext pivotTableParserContext)
        {
            _pivotTableParserContext = pivotTableParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("consolidation") || entity.IsEndTag())
                return false;

            return true;
        }

        public void Handle(Entity entity)
        {
            var pivotCacheSource = _pivotTableParserContext.CurrentPivotTable.PivotCache.Source;
            // The value is set unconditionally. If the enclosing cacheSource had type external,
            // CacheSourceRoute set External on the cacheSource start tag, and this later
            // consolidation start tag then overwrites it with InternalConsolidation.
            pivotCacheSource.SourceType = Grid.PivotTables.PivotCacheSourceTypes.InternalConsolidation;
        }
    }
}
