/*
 * Recognises handout master paragraph units by a metadata key in their default context. Each one
 * is queued in the drawing-text writer context under a handout master path key. The route also
 * records in the handout master writer context that at least one such unit was found, so two
 * shared contexts are updated for every matching unit.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.HandoutMaster;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.HandoutMasters
{
    internal class HandoutMasterParagraphUnitRoute : IRoute<ParagraphUnitFound>
    {
        private readonly DrawingTextWriterContext _drawingTextWriterContext;
        private readonly HandoutMastersWriterContext _handoutMasterWriterContext;

        public HandoutMasterParagraphUnitRoute(DrawingTextWriterContext drawingTextWriterContext,
            HandoutMastersWriterContext handoutMasterWriterContext)
        {
            _drawingTextWriterContext = drawingTextWriterContext;
            _handoutMasterWriterContext = handoutMasterWriterContext;
        }
        
        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;
            // Only the presence of the relative-path metadata key is checked; its value is not
            // read here.
            if (!paragraphUnit.DefaultContextContainsMetadata(HandoutMasterConstants.HandoutMasterRelativePathMetaKey))
            {
                return false;
            }

            return true;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;
            // The unit is filed under the literal key "HandoutMasterRelativePath", which is
            // written out here rather than taken from HandoutMasterConstants.
            _drawingTextWriterContext.Add(paragraphUnit, "HandoutMasterRelativePath");
            // This route only ever sets the flag to true, so further matching units leave it true.
            _handoutMasterWriterContext.FoundHandoutMasterParagraphUnits = true;
        }
    }
}
