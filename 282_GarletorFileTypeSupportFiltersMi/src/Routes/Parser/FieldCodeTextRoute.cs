/*
 * Collects the instruction text of complex fields. Text and whitespace entities inside a run's
 * w:instrText or w:delInstrText are marked handled and appended to the last field's instruction
 * text. Text inside a deleted revision is dropped unless the field itself lies inside track
 * changes. When the current container is a tag pair whose rStyle maps to a style that is
 * non-translatable as inline or as structure, the last complex field is flagged as having a
 * non-translatable style.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Framework.Bilingual;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class FieldCodeTextRoute
    {
        private readonly DocxParserProcessingContext _docxParserContext;
        private readonly EntityScopeContext _scope;
        private readonly ComplexFieldParserProcessingContext _complexFieldParserProcessingContext;
        private readonly TrackChangesParserContext _trackChangesParserContext;
        private readonly StyleProcessingContext _styleContext;

        public FieldCodeTextRoute(DocxParserProcessingContext docxParserContext,
                                  EntityScopeContext scope,
                                  ComplexFieldParserProcessingContext complexFieldParserProcessingContext,
                                  TrackChangesParserContext trackChangesParserContext,
                                  StyleProcessingContext styleContext)
        {
            _docxParserContext = docxParserContext;
            _scope = scope;
            _complexFieldParserProcessingContext = complexFieldParserProcessingContext;
            _trackChangesParserContext = trackChangesParserContext;
            _styleContext = styleContext;
        }

        public void Handle(Entity entity)
        {
            if (entity.EntityType != EntityType.Text && entity.EntityType != EntityType.Whitespace)
            {
                return;
            }

            // Both the live and the deleted instruction elements count; other text is left for
            // other routes.
            if (!_scope.IsInScope("w:r", "w:instrText") && !_scope.IsInScope("w:r", "w:delInstrText"))
            {
                return;
            }

            // From here on the entity counts as handled, even when the check below drops its text.
            _docxParserContext.SetEntityHandled();

            if (IsFieldCodeTextInsideATrackChangeThatWillBeRemoved())
            {
                return;
            }

            // The container may be something other than a tag pair, in which case the style check
            // is skipped.
            var tagPair = _docxParserContext.CurrentContainer as TagPair;

            if (tagPair != null && IsFieldCodeStyleNonTranslatable(tagPair))
            {
                _complexFieldParserProcessingContext.IsLastComplexFieldStyleNotTranslatable = true;

                var styleName = GetStyleNameFromTagPair(tagPair);

                if (_docxParserContext.StyleIsNonTranslatable(styleName, TagProperty.Inline) || _docxParserContext.StyleIsNonTranslatable(styleName, TagProperty.Structure))
                {
                    _complexFieldParserProcessingContext.IsLastComplexFieldStyleNotTranslatable = true;
                }
            }

            // Text is appended, so a field code split over several runs is joined in the order the
            // runs arrive.
            _complexFieldParserProcessingContext.AddTextToLastFieldInstructionText(entity.Value);
        }

        private bool IsFieldCodeStyleNonTranslatable(TagPair tagPair)
        {
            var styleName = GetStyleNameFromTagPair(tagPair);
            var isTagPairNonTranslatable = !string.IsNullOrEmpty(styleName) &&
                         (_docxParserContext.StyleIsNonTranslatable(styleName, TagProperty.Inline) ||
                          _docxParserContext.StyleIsNonTranslatable(styleName, TagProperty.Structure));
            return isTagPairNonTranslatable; 
        }

        /// <summary>
        /// Returns null when the tag pair has no rStyle metadata, or when the style context gives a
        /// null or empty name for that id.
        /// </summary>
        private string GetStyleNameFromTagPair(TagPair cfTagPair)
        {
            var styleId = cfTagPair.StartTagProperties.GetMetaData("rStyle");
            if (styleId == null)
            {
                return null;
            }

            var styleName = _styleContext.GetStyleName(styleId);
            if (!string.IsNullOrEmpty(styleName))
            {
                return styleName;
            }

            return null;
        }

        /// <summary>
        /// True only when the deleted-revision marker is active and the complex field context does
        /// not report the field as inside track changes.
        /// </summary>
        private bool IsFieldCodeTextInsideATrackChangeThatWillBeRemoved()
        {
            return _trackChangesParserContext.IsInsideDeletedRevisionMarker && !_complexFieldParserProcessingContext.IsComplexFieldInsideTrackChanges;
        }
    }
}
