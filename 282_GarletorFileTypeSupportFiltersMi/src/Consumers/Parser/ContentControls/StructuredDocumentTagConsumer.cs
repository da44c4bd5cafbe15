/*
 * Handles the start and end tags of a Word structured document tag while parsing. A start tag
 * pushes a fresh content control state and records the outermost start position. The end tag
 * stores the collected inner XML as metadata and captures the paragraph units and positions. It
 * then unlocks and pops the state and passes everything to ContentControlOutputService. Inline
 * controls are also counted open and closed in TrackChangesParserContext, and
 * StructureDocumentTagTypeService decides block or inline each time it is asked.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.ContentControls;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.ContentControls
{
    /// <summary>
    /// Consumer class for Word structured document tag contents.
    /// </summary>
    internal class StructuredDocumentTagConsumer
    {
        private readonly ContentControlParserContext _contentControlParserContext;

        private readonly NestingContextsService _nestingContextsService;

        private readonly ContentControlOutputService _contentControlOutputService;

        private readonly StructureDocumentTagTypeService _structureDocumentTagTypeService;

        private readonly DocxParserProcessingContext _docxParserContext;
        private readonly TrackChangesParserContext _trackChangesParserContext;

        public StructuredDocumentTagConsumer(ContentControlParserContext contentControlsContext,
            DocxParserProcessingContext docxParserContext,
            NestingContextsService nestingContextsService,
            TrackChangesParserContext trackChangesParserContext,
            ContentControlOutputService contentControlOutputService,
            StructureDocumentTagTypeService structureDocumentTagTypeService)
        {
            _contentControlParserContext = contentControlsContext;
            _nestingContextsService = nestingContextsService;
            _contentControlParserContext = contentControlsContext;
            _contentControlOutputService = contentControlOutputService;
            _structureDocumentTagTypeService = structureDocumentTagTypeService;
            _docxParserContext = docxParserContext;
            _trackChangesParserContext = trackChangesParserContext;
        }

        /// <summary>
        /// Consumes an entity of markup data.
        /// </summary>
        /// <param name="entity">Entity of markup data.</param>
        public virtual void Consume(Entity entity)
        {
            if (entity.EntityType == EntityType.StartTag)
            {
                // The state is pushed before anything else, so this control works in its own
                // context until PopAndMergeContentControlState runs on its end tag.
                _nestingContextsService.PushContentControlState();

                if (!IsBlockContentControl())
                {
                    _trackChangesParserContext.CountOpeningInlineContentControl();
                }

	            int tagPosition = entity.Position;
	            // Zero means "not set": the first start tag stores its position and nested start
	            // tags keep it. With an outer control at 120 and an inner one at 340, the value
	            // stays 120. A start tag at position 0 cannot be told apart from the unset value.
	            _contentControlParserContext.SdtStartTagPosition =
                    _contentControlParserContext.SdtStartTagPosition == 0
						? tagPosition :
		                _contentControlParserContext.SdtStartTagPosition;
            }

            else if (entity.EntityType == EntityType.EndTag)
            {
                // Metadata is written first, while the context still holds this control's inner
                // XML and paragraph units, and before the unlock and pop below.
                SetInnerXmlMetadata();

                // These values are read into locals before TryUnlockContentControl and
                // PopAndMergeContentControlState run, so the output call receives them as they
                // stood when the end tag arrived.
                var paragraphUnits = _contentControlParserContext.ParagraphUnits;
                var titleParagraphUnit = _contentControlParserContext.TitleParagraphUnit;
                int sdtStartTagPosition = _contentControlParserContext.SdtStartTagPosition;
                int sdtEndTagPosition = entity.Position;
                _contentControlParserContext.TryUnlockContentControl();
                _nestingContextsService.PopAndMergeContentControlState();

                // The block-or-inline check is asked again after the pop, so the closing count
                // follows whatever StructureDocumentTagTypeService reports at this point.
                if (!IsBlockContentControl())
                {
                    _trackChangesParserContext.CountClosingInlineContentControl();
                }

                _contentControlOutputService.OutputContentControlParagraphUnits(paragraphUnits, titleParagraphUnit, sdtStartTagPosition, sdtEndTagPosition);
            }
        }

        #region - Private Methods -

        private void SetInnerXmlMetadata()
        {
            if (IsBlockContentControl())
            {
                // Order matters here. SetInnerXmlToBlockContentControl may append
                // SdtContentOpeningXml and clear it, in which case the next call finds it empty
                // and stores nothing.
                SetInnerXmlToBlockContentControl();
                SetSdtContentOpeningXmlToBlockContentControl();
            }
            else
            {
                SetInnerXmlToInlineContentControl();
            }
        }

        private void SetInnerXmlToBlockContentControl()
        {
            // Nothing is written for a locked control, or when the control has no main paragraph
            // unit.
            if (_contentControlParserContext.IsLockedContentControl)
            {
                return;
            }

            IParagraphUnit paragraphUnit = _contentControlParserContext.FirstContentControlMainParagraphUnit();

            if (paragraphUnit == null)
            {
                return;
            }

            StringBuilderWrapper innerXml = _contentControlParserContext.ContentControlInnerXml;
            string paragraphInnerXml = paragraphUnit.GetDefaultContextMetadata("ContentControlInnerXml");

            // When the paragraph already has inner XML, the builder gains <w:sdtContent>, the
            // saved opening XML and <w:sdt> before that XML. With builder X, opening XML O and
            // paragraph value P, the stored value becomes X<w:sdtContent>O<w:sdt>P. Otherwise only
            // the builder's content is stored.
            if (!string.IsNullOrEmpty(paragraphInnerXml))
            {
                innerXml.Append(string.Format("<{0}>", "w:sdtContent"));
                AppendSdtContentOpeningXml(innerXml);
                innerXml.Append(string.Format("<{0}>", "w:sdt"));
                innerXml.Append(paragraphInnerXml);
            }

            paragraphUnit.SetDefaultContextMetadata("ContentControlInnerXml", innerXml.ToString());
        }

        private void AppendSdtContentOpeningXml(StringBuilderWrapper innerXml)
        {
            string sdtContentOpeningXml = _contentControlParserContext.SdtContentOpeningXml.ToString();

            // The opening XML is appended only when there is some, then cleared so that
            // SetSdtContentOpeningXmlToBlockContentControl does not store it a second time.
            if (!string.IsNullOrEmpty(sdtContentOpeningXml))
            {
                innerXml.Append(sdtContentOpeningXml);
                _contentControlParserContext.SdtContentOpeningXml.Clear();
            }
        }

        private void SetSdtContentOpeningXmlToBlockContentControl()
        {
            if (_contentControlParserContext.IsLockedContentControl)
            {
                return;
            }

            IParagraphUnit paragraphUnit = _contentControlParserContext.FirstContentControlMainParagraphUnit();

            if (paragraphUnit == null)
            {
                return;
            }

            // By the time this runs, opening XML remains only if the paragraph had no inner XML of
            // its own and the previous step therefore did not consume it.
            string sdtContentOpeningXml = _contentControlParserContext.SdtContentOpeningXml.ToString();

            if (string.IsNullOrEmpty(sdtContentOpeningXml))
            {
                return;
            }

            paragraphUnit.SetDefaultContextMetadata("SdtContentOpeningXml", sdtContentOpeningXml);
        }

        private void SetInnerXmlToInlineContentControl()
        {
            IAbstractTag lastContentControlTag = GetLastContentControlTagInCurrentContainer();

            // If the current container holds no tag marked as a content control, the inner XML is
            // dropped without error.
            if (lastContentControlTag != null)
            {
                string innerXml = _contentControlParserContext.ContentControlInnerXml.ToString();
                lastContentControlTag.TagProperties.SetMetaData("ContentControlInnerXml",
                                                                innerXml);
            }
        }

        private IAbstractTag GetLastContentControlTagInCurrentContainer()
        {
            IAbstractMarkupDataContainer abstractMarkupDataContainer = _docxParserContext.CurrentContainer;
            IEnumerable<IAbstractTag> abstractTags = abstractMarkupDataContainer.OfType<IAbstractTag>();

            // Takes the last tag whose TagType metadata is ContentControl. LastOrDefault returns
            // null when no tag matches.
            return abstractTags.LastOrDefault(t => t.TagProperties.GetMetaData("TagType") == "ContentControl");
        }

        private bool IsBlockContentControl()
        {
            return _structureDocumentTagTypeService.IsBlockContentControl();
        }

        #endregion
    }
}
