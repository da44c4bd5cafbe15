/*
 * Closes a content control for output. The base class first snapshots the parser context into
 * ContentControlFeatures and writes inner-XML and location metadata. This subclass then copies the
 * collected revision marker tags onto the main structure paragraph unit and passes the features to
 * ContentControlOutputService, which emits the control's paragraph units.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
    internal class StructureDocumentTagDirectOutputService : StructureDocumentTagOutputService
    {
        private readonly ContentControlOutputService _contentControlOutputService;

        public StructureDocumentTagDirectOutputService(ContentControlParserContext contentControlParserContext,
            TrackChangesParserContext trackChangesParserContext, DocxParserContext docxParserContext, NestingContextsService nestingContextsService,
            StructureDocumentTagTypeService structureDocumentTagTypeService,
            ContentControlOutputService contentControlOutputService, IllustrationParserContext illustrationParserContext)
            : base(contentControlParserContext, trackChangesParserContext, docxParserContext, nestingContextsService, structureDocumentTagTypeService, illustrationParserContext)
        {
            _contentControlOutputService = contentControlOutputService;
        }

        public override void OutputContentControl(Entity entity)
        {
            // Must run first: it refills ContentControlFeatures from the parser context, and
            // without it the DTO would still hold the previous control's values.
            base.OutputContentControl(entity);

            // Revision metadata needs a unit to attach to, so this step is skipped when the
            // control has no main structure paragraph unit.
            if (ContentControlFeatures.MainStructureParagraphUnit != null)
                SetRevisionMarkersMetadata(ContentControlFeatures.MainStructureParagraphUnit);

            // Runs even when the main structure paragraph unit is null; the output service
            // receives whatever paragraph units were collected.
            _contentControlOutputService.OutputContentControlParagraphUnits(ContentControlFeatures);
        }
    }
}
