/*
 * Collects timeline and cache information from translated paragraph units into
 * TimelineWriterContext before the timeline files are rewritten. Every paragraph unit is accepted,
 * and its context metadata decides how it is treated. A unit with a timeline file path becomes a
 * Timeline holding the extracted caption text and a cache definition built from the same metadata.
 * A unit with only a cache file path stores just a cache definition. Units with neither key are
 * ignored.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables.Timelines
{
	internal class TimelinesParagraphUnitRoute : IRoute<ParagraphUnitFound>
	{
		private readonly TimelineWriterContext _timelineWriterContext;
		private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;

		public TimelinesParagraphUnitRoute(TimelineWriterContext timelineWriterContext,
										   ParagraphUnitTextExtractor paragraphUnitTextExtractor)
		{
			_timelineWriterContext = timelineWriterContext;
			_paragraphUnitTextExtractor = paragraphUnitTextExtractor;
		}

		public bool CanHandle(ParagraphUnitFound foundParagraph)
		{
			return true;
		}

		public void Handle(ParagraphUnitFound foundParagraph)
		{
			IParagraphUnit paragraphUnit = foundParagraph.ParagraphUnit;
			// The timeline path is checked first, so a unit carrying both keys is treated as a
			// timeline; its cache is still stored through AddTimeline when it has a file path.
			string timelineFileRelativePath = paragraphUnit.GetDefaultContextMetadata(TimelineConstants.TimelineFilePathRelativeToWorksheetMetaKey);
			if (!string.IsNullOrEmpty(timelineFileRelativePath))
			{
				ExtractTimelineInfo(timelineFileRelativePath, paragraphUnit);
			}
			else
			{
				var timelineCacheFilePath = paragraphUnit.GetDefaultContextMetadata(TimelineConstants.TimelineCacheFilePathMetaKey);
				if (!string.IsNullOrEmpty(timelineCacheFilePath))
				{
					ExtractTimelineCacheInfo(paragraphUnit);
				}
			}
		}

		private void ExtractTimelineCacheInfo(IParagraphUnit paragraphUnit)
		{
			TimelineCache cache = ProcessCacheDefinition(paragraphUnit);

			_timelineWriterContext.StoreTimelineCache(cache);
		}

		private void ExtractTimelineInfo(string timelineFileRelativePath,
										 IParagraphUnit paragraphUnit)
		{
			var timeline = new Timeline
			{
				TimelineFileRelativePath = timelineFileRelativePath,
				Name = paragraphUnit.GetDefaultContextMetadata(TimelineConstants.TimelineNameMetaKey),
				Caption = _paragraphUnitTextExtractor.ExtractBackwardConvertedTextInAttributeFromActiveParagraph(paragraphUnit),
				CacheDefinition = ProcessCacheDefinition(paragraphUnit)
			};

			_timelineWriterContext.AddTimeline(timeline);
		}

		private TimelineCache ProcessCacheDefinition(IParagraphUnit paragraphUnit)
		{
			// Pivot table name and sheet id are later used by TimelineCacheDefinitionRoute to find
			// the pivot table for the sourceName translation. FileRelativePath is the storage key,
			// so a cache whose path is empty is never stored.
			return new TimelineCache()
			{
				CacheName = paragraphUnit.GetDefaultContextMetadata(TimelineConstants.TimelineCacheNameMetaKey),
				PivotTableName = paragraphUnit.GetDefaultContextMetadata("PivotTableName"),
				PivotTableSheetId = paragraphUnit.GetDefaultContextMetadata(TimelineConstants.PivotTableSheetIdMetaKey),
				FileRelativePath = paragraphUnit.GetDefaultContextMetadata(TimelineConstants.TimelineCacheFilePathMetaKey)
			};
		}
	}
}
