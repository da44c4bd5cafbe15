/*
 * Recognises paragraph units whose default context carries the metadata key from
 * UserShapesConstants and queues them for writing back into user shapes files. Handle adds the
 * unit to the shared DrawingTextWriterContext under "UserShapesFileRelativePath". It also sets
 * FoundUserShapesParagraphUnits, which UserShapesWriter checks before writing.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts.UserShapes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Charts.UserShapes
{
    internal class UserShapesParagraphUnitRoute : IRoute<ParagraphUnitFound>
    {
        private readonly DrawingTextWriterContext _drawingTextWriterContext;
        private readonly UserShapesWriterContext _userShapesWriterContext;

        public UserShapesParagraphUnitRoute(DrawingTextWriterContext drawingWriterContext, UserShapesWriterContext userShapesWriterContext)
        {
            _drawingTextWriterContext = drawingWriterContext;
            _userShapesWriterContext = userShapesWriterContext;
        }

        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            // A unit without that metadata in its default context is not handled by this route.
            if (!paragraphUnitFound.ParagraphUnit.DefaultContextContainsMetadata(UserShapesConstants.UserShapesFileRelativePathMetaKey))
            {
                return false;
            }

            return true;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;
            _drawingTextWriterContext.Add(paragraphUnit, "UserShapesFileRelativePath");

            // Set on every match and never cleared here, so one matching unit is enough for
            // UserShapesWriter to run.
            _userShapesWriterContext.FoundUserShapesParagraphUnits = true;
        }
    }
}
