/*
 * Base logic run when a content control's closing entity is reached. It copies the parser
 * context's collected state into a reused ContentControlDto. It stores the collected inner XML as
 * metadata, on the main structure paragraph unit for block controls or on the last content-control
 * tag in the current container for inline ones. It also records start and end positions. It then
 * unlocks the control, pops and merges the nesting state, and counts inline closings for track
 * changes. Subclasses override OutputContentControl, call the base first, and then read
 * ContentControlFeatures.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
    internal abstract class StructureDocumentTagOutputService
    {
        private readonly ContentControlParserContext _contentControlParserContext;
        private readonly TrackChangesParserContext _trackChangesParserContext;
        protected readonly DocxParserContext DocxParserContext;
        private readonly NestingContextsService _nestingContextsService;
        private readonly StructureDocumentTagTypeService _structureDocumentTagTypeService;
        private readonly IllustrationParserContext _illustrationParserContext;

        /// <summary>
        /// One DTO is created per service instance and every field is reassigned on each close, so
        /// after a call it describes the control that was just closed.
        /// </summary>
        protected ContentControlDto ContentControlFeatures { get; private set; }

        protected StructureDocumentTagOutputService(ContentControlParserContext contentControlParserContext,
            TrackChangesParserContext trackChangesParserContext,
            DocxParserContext docxParserContext, NestingContextsService nestingContextsService,
            StructureDocumentTagTypeService structureDocumentTagTypeService, IllustrationParserContext illustrationParserContext)
        {
            _contentControlParserContext = contentControlParserContext;
            _trackChangesParserContext = trackChangesParserContext;
            DocxParserContext = docxParserContext;
            _nestingContextsService = nestingContextsService;
            _structureDocumentTagTypeService = structureDocumentTagTypeService;
            _illustrationParserContext = illustrationParserContext;
            ContentControlFeatures = new ContentControlDto();
        }

        public virtual void OutputContentControl(Entity entity)
        {
            // Features are set before the inner-XML step because GetMainStructureParagraphUnit
            // prefers the DTO's main structure unit.
            SetContentControlFeatures(entity);
            SetInnerXmlMetadata();
            // This uses the context's main structure unit directly, without the DTO's fallback to
            // the main content unit.
            UpdateLocationDetails(_contentControlParserContext.MainStructureParagraphUnit, entity);

            _contentControlParserContext.TryUnlockContentControl();

            _nestingContextsService.PopAndMergeContentControlState();

            // The block test re-runs the context rules here, so it is evaluated twice per close.
            if (!_structureDocumentTagTypeService.IsBlockContentControl())
            {
                _trackChangesParserContext.CountClosingInlineContentControl();
                return;
            }
        }

        private void UpdateLocationDetails(IParagraphUnit mainStructureParagraphUnit, Entity entity)
        {
            // Locations are not recorded inside an illustration or when the control has no main
            // structure unit.
            if (mainStructureParagraphUnit != null && !IsInsideIllustration())
            {
                var mainStructureParagraphUnitInContentControl = _contentControlParserContext.GetMainContentParagraphUnit();

                // This also requires a main content unit inside the control, and skips units
                // flagged to show the default text.
                if (mainStructureParagraphUnitInContentControl == null ||
                    mainStructureParagraphUnit.DefaultContextContainsMetadata("ShowDefaultTextContentControl"))
                    return;

                // The span runs from the sdt start tag's position to the closing entity's
                // position.
                mainStructureParagraphUnit.SetDefaultContextMetadata("StartsAt", _contentControlParserContext.SdtStartTagPosition.ToString());
                mainStructureParagraphUnit.SetDefaultContextMetadata("EndsAt", entity.Position.ToString());
            }
        }

        private bool IsInsideIllustration()
        {
            return _illustrationParserContext.CurrentIllustration != null;
        }

        private void SetContentControlFeatures(Entity entity)
        {
            ContentControlFeatures.ParagraphUnits = MoveDefaultTextFirst(_contentControlParserContext.ParagraphUnits);
            ContentControlFeatures.TitleParagraphUnit = _contentControlParserContext.TitleParagraphUnit;
            ContentControlFeatures.LockedContentControlStartsAt = _contentControlParserContext.SdtStartTagPosition;
            ContentControlFeatures.LockedContentControlEndsAt = entity.Position;
            ContentControlFeatures.RevisionMarkerTags = _contentControlParserContext.GetCollectedRevisionTags();
            ContentControlFeatures.MainStructureParagraphUnit = _contentControlParserContext.MainStructureParagraphUnit;
        }

        private IList<IParagraphUnit> MoveDefaultTextFirst(List<IParagraphUnit> paragraphUnits)
        {
            // Counts the paragraph units flagged as holding the control's default text.
            var defaultTextParagrapsCount = paragraphUnits.Count(p => p.DefaultContextContainsMetadata("DefaultTextParagraph"));

            // If there are more than one paragraph units where text is inserted, the tracked changes cannot work properly by using the approach of moving it to the start
            if (defaultTextParagrapsCount > 1) return paragraphUnits;

            // Sorting descending on a bool puts flagged units first, and LINQ's ordering is
            // stable: [A, B(default), C] becomes [B, A, C]. With no flagged unit, the order is
            // unchanged.
            return paragraphUnits.OrderByDescending(c => c.DefaultContextContainsMetadata("DefaultTextParagraph")).ToList();
        }

        private void SetInnerXmlMetadata()
        {
            if (_structureDocumentTagTypeService.IsBlockContentControl())
            {
                SetInnerXmlToBlockContentControl();
                return;
            }
            
            SetInnerXmlToInlineContentControl();
        }

        private void SetInnerXmlToBlockContentControl()
        {
            // Locked block controls get no inner-XML metadata from this service.
            if (_contentControlParserContext.IsLockedContentControl)
            {
                return;
            }

            var mainStructureParagraphUnit = GetMainStructureParagraphUnit();

            if (mainStructureParagraphUnit == null) return;

            StringBuilderWrapper innerXml = _contentControlParserContext.ContentControlInnerXml;
            var contentControlInnerXml = mainStructureParagraphUnit.GetDefaultContextMetadata("ContentControlInnerXml");

            // When the unit already carries inner XML, opening w:sdtContent and w:sdt tags and
            // that XML are appended to the shared buffer itself. A buffer "X" with existing "Y" is
            // stored as "X<w:sdtContent><w:sdt>Y".
            if (!string.IsNullOrEmpty(contentControlInnerXml))
            {
                innerXml.Append(string.Format("<{0}>", "w:sdtContent"));
                innerXml.Append(string.Format("<{0}>", "w:sdt"));
                innerXml.Append(contentControlInnerXml);
            }
            
            mainStructureParagraphUnit.SetDefaultContextMetadata("ContentControlInnerXml", innerXml.ToString());
            mainStructureParagraphUnit.SetDefaultContextMetadata("IsSdtBlock", bool.TrueString);

            // Table cell properties collected by the context's table metadata are stored
            // alongside, for the same unit.
            mainStructureParagraphUnit.SetDefaultContextMetadata("TableCellProperties",
                _contentControlParserContext.TableMetadata.CollectTagContent());
        }

        private IParagraphUnit GetMainStructureParagraphUnit()
        {
            return ContentControlFeatures.MainStructureParagraphUnit ?? _contentControlParserContext.GetMainContentParagraphUnit();
        }

        private void SetInnerXmlToInlineContentControl()
        {
            // Inline controls store their XML on the last content-control tag already emitted, not
            // on a paragraph unit; if there is no such tag, nothing is stored.
            IAbstractTag lastContentControlTag = GetLastContentControlTagInCurrentContainer();

            if (lastContentControlTag != null)
            {
                string innerXml = _contentControlParserContext.ContentControlInnerXml.ToString();
                lastContentControlTag.TagProperties.SetMetaData("ContentControlInnerXml", innerXml);
            }
        }

        private IAbstractTag GetLastContentControlTagInCurrentContainer()
        {
            var currentContainer = DocxParserContext.CurrentContainer;
            var tagsInCurrentContainer = currentContainer.OfType<IAbstractTag>();

            // Only the first revision marker in the container is searched as well, so tags wrapped
            // in a tracked change can still be found.
            if (currentContainer.Any(item => item is IRevisionMarker))
            {
                IAbstractMarkupData tagInRevisionMarker = currentContainer.FirstOrDefault(item => item is IRevisionMarker);
                var markupDataContainer = tagInRevisionMarker as IAbstractMarkupDataContainer;
                // Union yields the container's own tags first and the marker's tags after,
                // dropping duplicates.
                tagsInCurrentContainer = tagsInCurrentContainer.Union(markupDataContainer.OfType<IAbstractTag>());
            }

            // Because of that order, a content-control tag inside the revision marker wins over
            // top-level ones.
            return tagsInCurrentContainer.LastOrDefault(t => t.IsContentControl());
        }

        protected void SetRevisionMarkersMetadata(IParagraphUnit paragraphUnit)
        {
            string revisionMarkerTags = ContentControlFeatures.RevisionMarkerTags;

            // Null or empty collected tags leave the unit's metadata untouched.
            if (revisionMarkerTags.IsNullOrEmpty()) return;

            paragraphUnit.SetDefaultContextMetadata("RevisionMarkers", revisionMarkerTags);
        }
    }
}
