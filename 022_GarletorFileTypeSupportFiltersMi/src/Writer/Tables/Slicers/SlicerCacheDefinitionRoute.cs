/*
 * Rewrites slicer cache definition parts. A slicerCacheDefinition start tag whose name matches a
 * cache definition recorded in SlicersWriterContext gets its sourceName attribute replaced by the
 * field translation of the matching pivot table. Every other entity is left to
 * SlicersFallbackWriterRoute, which copies it unchanged. SlicerCacheDispatcherConfiguration
 * registers the two routes in that order. They cooperate through the handled flag in
 * DispatchContext: this route sets it, and the fallback route sees it, skips writing and clears
 * it.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables.Slicers
{
    /// <summary>
    ///     It is responsible for processing the slicerCacheDefinition elements
    ///     and writing them to the file writer, together with the translated data.
    /// </summary>
    class SlicerCacheDefinitionRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly SlicersWriterContext _slicersWriterContext;
        private readonly PivotTableWriterContext _pivotTableWriterContext;
        /// <summary>
        /// The same name is used to read the original attribute and to write the translated one.
        /// </summary>
        private const string SourceNameAttribute = "sourceName";

        public SlicerCacheDefinitionRoute(DispatchContext dispatchContext, SlicersWriterContext slicersWriterContext, PivotTableWriterContext pivotTableWriterContext)
        {
            _dispatchContext = dispatchContext;
            _slicersWriterContext = slicersWriterContext;
            _pivotTableWriterContext = pivotTableWriterContext;
        }

        public bool CanHandle(Entity entity)
        {
            //gather data from start tag
            if (!entity.LocalNameIs("slicerCacheDefinition") || entity.IsEndTag())
                return false;
            return true;
        }

        public void Handle(Entity entity)
        {
            var cacheName = entity.GetAttributeValue("name");
            var slicerCache = _slicersWriterContext.GetCacheDefinition(cacheName);
            // With no recorded definition the handled flag stays unset, so the fallback route
            // writes the element unchanged.
            if (slicerCache == null) return;
            // Set before writing so that the fallback route skips this entity instead of writing
            // it a second time.
            _dispatchContext.SetEntityHandled();
            UpdateSourceNameValue(slicerCache, entity);
            WriteUpdatedSourceName(entity, slicerCache);
        }

        private void UpdateSourceNameValue(Parser.Grid.Tables.SlicerCacheDefinition slicerCache, Entity entity)
        {
            // A pivot table matches only if both its name and its sheet id equal those recorded
            // for the cache. With no match, SourceName keeps whatever value it already had.
            var pivotTable = _pivotTableWriterContext.PivotTables.FirstOrDefault(t => t.Name == slicerCache.PivotTableName && t.SheetId == slicerCache.PivotTableSheetId);
            if (pivotTable == null) return;
            var sourceName = entity.GetAttributeValue(SourceNameAttribute);
            // This changes the definition object held in SlicersWriterContext, so the translated
            // name stays on it after this call.
            slicerCache.SourceName = pivotTable.GetFieldTranslation(sourceName);
        }

        private void WriteUpdatedSourceName(Entity entity, Parser.Grid.Tables.SlicerCacheDefinition slicerCache)
        {
            // With no source name to write, the original element text is copied as it is.
            if (string.IsNullOrEmpty(slicerCache.SourceName))
            {
                _slicersWriterContext.MarkupWriter.Write(entity.ToString());
                return;
            }
            // The clone is edited so that the parsed entity keeps its original sourceName.
            var clone = entity.Clone();
            clone.SetAttribute(SourceNameAttribute, slicerCache.SourceName);
            _slicersWriterContext.MarkupWriter.Write(clone.ToString());
        }
    }

    class SlicerCacheDispatcherConfiguration : Core.Infrastructure.IDispatcherConfiguration
    {
        private readonly Core.Infrastructure.Container _container;

        public SlicerCacheDispatcherConfiguration(Core.Infrastructure.Container container)
        {
            _container = container;
        }

        public void Configure(Core.Infrastructure.IDispatcher dispatcher)
        {
            // The fallback is registered after the specific route and writes every entity that the
            // specific route left unflagged.
            dispatcher.RegisterRoute(_container.Resolve<SlicerCacheDefinitionRoute>());
            dispatcher.RegisterRoute(_container.Resolve<SlicersFallbackWriterRoute>());
        }
    }
}
