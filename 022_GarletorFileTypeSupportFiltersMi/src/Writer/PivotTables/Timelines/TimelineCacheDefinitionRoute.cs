/*
 * Rewrites a timeline cache definition start tag so that its sourceName attribute carries the
 * translated pivot field name. Handle looks up the cache recorded under the tag's name attribute.
 * An unknown cache is left untouched for the fallback route. For a known cache, the route flags
 * the entity as handled, resolves the translation through the matching pivot table, and writes
 * either a modified clone or the original tag to the shared markup writer.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables.Timelines
{
	internal class TimelineCacheDefinitionRoute : IRoute<Entity>
	{
		private const string NameAttribute = "name";
		private const string SourceNameAttribute = "sourceName";
		private readonly TimelineWriterContext _timelineWriterContext;
		private readonly DispatchContext _dispatchContext;
		private readonly PivotTableWriterContext _pivotTableWriterContext;

		public TimelineCacheDefinitionRoute(TimelineWriterContext timelineWriterContext,
											DispatchContext dispatchContext,
											PivotTableWriterContext pivotTableWriterContext)
		{
			_timelineWriterContext = timelineWriterContext;
			_dispatchContext = dispatchContext;
			_pivotTableWriterContext = pivotTableWriterContext;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("timelineCacheDefinition")
				|| entity.IsEndTag())
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			string cacheName = entity.GetAttributeValue(NameAttribute);
			TimelineCache timelineCache = _timelineWriterContext.GetCacheDefinition(cacheName);
			if (timelineCache == null)
			{
				return;
			}

			// The fallback route reads this flag and clears it instead of writing the same entity
			// a second time.
			_dispatchContext.SetEntityHandled();

			UpdateSourceNameValue(timelineCache, entity);
			WriteUpdatedSourceName(entity, timelineCache);
		}

		private void WriteUpdatedSourceName(Entity entity,
			TimelineCache timelineCache)
		{
			// A null or empty SourceName writes the tag as it was read.
			if (string.IsNullOrEmpty(timelineCache.SourceName))
			{
				_timelineWriterContext.MarkupWriter.Write(entity.ToString());
				return;
			}

			Entity clone = entity.Clone();
			clone.SetAttribute(SourceNameAttribute, timelineCache.SourceName);
			_timelineWriterContext.MarkupWriter.Write(clone.ToString());
		}

		private void UpdateSourceNameValue(TimelineCache timelineCache,
			Entity entity)
		{
			// A match needs both the pivot table name and the sheet id recorded on the cache;
			// without one, SourceName keeps whatever value it already had.
			var pivotTable = _pivotTableWriterContext.PivotTables.FirstOrDefault(t => t.Name == timelineCache.PivotTableName &&
																					  t.SheetId == timelineCache.PivotTableSheetId);
			if (pivotTable == null)
			{
				return;
			}

			string sourceName = entity.GetAttributeValue(SourceNameAttribute);
			// The sourceName attribute from the source markup is the key used for the translation
			// lookup.
			timelineCache.SourceName = pivotTable.GetFieldTranslation(sourceName);
		}
	}
}
