using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Comments;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet
{
    /// <summary>
    /// Gives a sheet that gets a comments part it did not have the legacy drawing element of its
    /// notes, at its place among the sheet's last elements (before the first of those that follow
    /// it, or before the sheet's end).
    /// </summary>
    internal class LegacyDrawingRoute : IRoute<Entity>
    {
        private static readonly HashSet<string> ElementsAfterLegacyDrawing = new HashSet<string>
        {
            "legacyDrawingHF", "drawingHF", "picture", "oleObjects", "controls", "webPublishItems", "tableParts", "extLst"
        };

        private readonly WorksheetWriterContext _worksheetWriterContext;
        private readonly CommentWriterContext _commentWriterContext;
        private readonly EntityScopeContext _entityScopeContext;
        private string _writtenForWorksheetPath;

        public LegacyDrawingRoute(WorksheetWriterContext worksheetWriterContext, CommentWriterContext commentWriterContext, EntityScopeContext entityScopeContext)
        {
            _worksheetWriterContext = worksheetWriterContext;
            _commentWriterContext = commentWriterContext;
            _entityScopeContext = entityScopeContext;
        }

        public bool CanHandle(Entity entity)
        {
            var worksheetPath = _worksheetWriterContext.RelativeWorksheetPath;
            if (_writtenForWorksheetPath == worksheetPath || _commentWriterContext.GetNewCommentFile(worksheetPath) == null)
            {
                return false;
            }

            if (entity.LocalNameIs("legacyDrawing"))
            {
                // The sheet has one already: it is not written twice.
                _writtenForWorksheetPath = worksheetPath;
                return false;
            }

            return entity.LocalNameIs("worksheet") && entity.IsEndTag()
                   || entity.IsStartOrEmptyTag() && ElementsAfterLegacyDrawing.Contains(entity.LocalName) && _entityScopeContext.ParentScopeName == "worksheet";
        }

        public void Handle(Entity entity)
        {
            _writtenForWorksheetPath = _worksheetWriterContext.RelativeWorksheetPath;
            _worksheetWriterContext.WorksheetWriter.Write("<legacyDrawing xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" r:id=\"" +
                                                          CommentWriterContext.NewLegacyDrawingRelationshipId + "\"/>");
        }
    }
}
