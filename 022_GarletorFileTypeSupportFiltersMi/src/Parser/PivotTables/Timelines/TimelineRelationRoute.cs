/*
 * Follows a timelineRef element in the current worksheet to its timeline file. Handle finds the
 * relationship in WorksheetRelationshipsContext from the current sheet's id and the element's id
 * attribute. It records a path built from the sheet's directory and the relationship Target in
 * TimelineParserContext.RelativePathToWorksheet, then hands the full target path to
 * TimelineParser. Both steps read ExcelParserContext.CurrentSheet, so they rely on it pointing at
 * the worksheet being dispatched.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines
{
    /// <summary>
    /// Connects the timeline relation role
    /// with the timeline (e.g. Excel/timelines/timeline1.xml) file.
    /// </summary>
    internal class TimelineRelationRoute : IRoute<Entity>
    {
        private const string IdAttribute = "id";
        private readonly ExcelParserContext _excelParserContext;
        private readonly TimelineParserContext _timelineContext;
        private readonly TimelineParser _timelineParser;
        private readonly WorksheetRelationshipsContext _worksheetRelationshipsContext;

        public TimelineRelationRoute(ExcelParserContext excelParserContext,
            WorksheetRelationshipsContext worksheetRelationshipsContext,
            TimelineParserContext timelineContext,
            TimelineParser timelineParser)
        {
            _excelParserContext = excelParserContext;
            _worksheetRelationshipsContext = worksheetRelationshipsContext;
            _timelineContext = timelineContext;
            _timelineParser = timelineParser;
        }

        /// <summary>
        /// As in the cache route, end tags are not matched, so a timelineRef written with separate
        /// start and end tags has its timeline parsed once.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("timelineRef"))
                return false;

            return !entity.IsEndTag();
        }

        public void Handle(Entity entity)
        {
            var relationship = GetRelation(entity);

            // Set before parsing because TimelineRoute copies RelativePathToWorksheet onto each
            // timeline it completes during this parse; the next timelineRef overwrites the value.
            SetTimelineFileRelativeToWorksheetPath(relationship);
            var timelineFilePath = relationship.FullTargetPath;
            _timelineParser.Parse(timelineFilePath);
        }

        private void SetTimelineFileRelativeToWorksheetPath(Relationship relationship)
        {
            // Example: a sheet at xl/worksheets/sheet1.xml and a target of
            // ../timelines/timeline1.xml give the sheet's directory joined with that target.
            // Path.Combine keeps the '..' segment, and it returns the target alone if the target
            // is rooted.
            var sourceDirectory = Path.GetDirectoryName(_excelParserContext.CurrentSheet.Reference.RelativePath);
            var timelineRelativeFileName = relationship.Target;
            
            _timelineContext.RelativePathToWorksheet = Path.Combine(sourceDirectory, timelineRelativeFileName);
        }

        private Relationship GetRelation(Entity entity)
        {
            var relationId = entity.GetAttributeByLocalName(IdAttribute).Value;
            // The lookup takes the sheet id along with the relation id, since relationship ids are
            // scoped to the part that owns them.
            var sourceSheetId = _excelParserContext.CurrentSheet.Reference.SheetId;

            return _worksheetRelationshipsContext.GetRelationship(sourceSheetId, relationId);
        }
    }
}
