/*
 * Follows a timelineCacheRef element to its cache file. The element's id is looked up in the
 * workbook relationships, and the relationship's Target is kept in TimelineParserContext as the
 * relative cache path. The full target path then goes to TimelineCacheParser, so the cache file is
 * parsed in the middle of dispatching the file that refers to it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines
{
    /// <summary>
    /// Connects the timelineCache relation role
    /// with the actual timelineCache.xml file.
    /// </summary>
    internal class TimelineCacheRelationRoute : IRoute<Entity>
    {
        private const string IdAttribute = "id";
        private readonly ExcelParserContext _excelParserContext;
        private readonly TimelineCacheParser _timelineCacheParser;
        private readonly TimelineParserContext _context;

        public TimelineCacheRelationRoute(ExcelParserContext excelParserContext, TimelineCacheParser timelineCacheParser,
            TimelineParserContext context)
        {
            _excelParserContext = excelParserContext;
            _timelineCacheParser = timelineCacheParser;
            _context = context;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("timelineCacheRef") || entity.IsEndTag())
                return false;

            return true;
        }

        public void Handle(Entity entity)
        {
            var relationship = GetRelation(entity);

            // The relative path is stored before parsing starts, so it is already set while the
            // cache file's entities are dispatched; each new reference overwrites the previous
            // value.
            StoreTimelineCacheFilePath(relationship);
            var timelineCacheFilePath = relationship.FullTargetPath;
            _timelineCacheParser.Parse(timelineCacheFilePath);
        }

        private void StoreTimelineCacheFilePath(Relationship relationship)
        {
            _context.RelativeTimelineCacheFilePath = relationship.Target;
        }

        /// <summary>
        /// Resolved against the workbook-level relationships rather than a sheet's, so no current
        /// sheet is involved.
        /// </summary>
        private Relationship GetRelation(Entity entity)
        {
            var relationId = entity.GetAttributeByLocalName(IdAttribute).Value;
            return _excelParserContext.WorkbookRelationships.GetRelationship(relationId);
        }
    }
}
