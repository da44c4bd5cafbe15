/*
 * Rebuilds drawing text paragraphs from translated paragraph units as the part's markup is written
 * entity by entity. Write claims every entity from the current unit's start position to its end
 * position. At the start entity it writes the paragraph's start tag, the stored paragraph
 * properties with their direction set, the unit's active content as runs, and then the end tag. At
 * the end entity the context moves on to the next unit. Text from the content tree is gathered in
 * a buffer and flushed as runs whenever formatting changes or raw markup must follow, using the
 * run properties on top of a stack that tag pairs push and pop.
 */
using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings
{
    /// <summary>
    /// Writes the translation of the drawing text paragraphs of the part being written: at the
    /// start tag of a paragraph that a paragraph unit was read from, the paragraph is written anew
    /// from the unit's target, with its original paragraph properties; the paragraph's original
    /// entities, up to its end tag, are not written.
    /// </summary>
    internal class DrawingTextWriterService
    {
        /// <summary>
        /// These keys hold the pPr markup in the unit's default context metadata, and the field or
        /// equation markup in placeholder metadata that is written back as it is.
        /// </summary>
        private const string ParagraphPropertiesMetaKey = "ParagraphProperties";
        private const string FieldPlaceholderContentMetaKey = "FieldPlaceholderContent";
        private const string EquationContentMetaKey = "EquationContentMetaKey";

        private readonly DispatchContext _dispatchContext;
        private readonly DrawingTextWriterContext _drawingTextWriterContext;
        private readonly PowerPointWriterContext _powerPointWriterContext;
        private readonly ActiveContentParagraphService _activeContentParagraphService;
        private readonly DrawingTextRunWriter _drawingTextRunWriter;
        private readonly DrawingTextDirectionalitySetter _drawingTextDirectionalitySetter;
        private readonly ParseStringToEntitiesService _parseStringToEntitiesService;
        /// <summary>
        /// Text gathered since the last flush. Only WriteText turns it into runs, so it must be
        /// flushed before any markup that has to come after it.
        /// </summary>
        private readonly StringBuilder _text = new StringBuilder();
        /// <summary>
        /// Run properties in force, with the innermost on top. The bottom entry is an empty set
        /// pushed for each paragraph, and tag pairs push and pop in balance, so Peek always finds
        /// an entry while a paragraph is written.
        /// </summary>
        private readonly Stack<DrawingRunProperties> _runProperties = new Stack<DrawingRunProperties>();
        /// <summary>
        /// The DrawingML namespace of the part being written, read again for each paragraph.
        /// </summary>
        private string _drawingMlNamespace;

        public DrawingTextWriterService(DispatchContext dispatchContext, DrawingTextWriterContext drawingTextWriterContext,
            PowerPointWriterContext powerPointWriterContext, ActiveContentParagraphService activeContentParagraphService,
            DrawingTextRunWriter drawingTextRunWriter, DrawingTextDirectionalitySetter drawingTextDirectionalitySetter,
            ParseStringToEntitiesService parseStringToEntitiesService)
        {
            _dispatchContext = dispatchContext;
            _drawingTextWriterContext = drawingTextWriterContext;
            _powerPointWriterContext = powerPointWriterContext;
            _activeContentParagraphService = activeContentParagraphService;
            _drawingTextRunWriter = drawingTextRunWriter;
            _drawingTextDirectionalitySetter = drawingTextDirectionalitySetter;
            _parseStringToEntitiesService = parseStringToEntitiesService;
        }

        public void Write(Entity entity)
        {
            var paragraphUnit = _drawingTextWriterContext.CurrentDrawingTextParagraphUnit;
            var startsAt = _drawingTextWriterContext.CurrentDrawingTextParagraphUnitStartPosition;
            var endsAt = _drawingTextWriterContext.CurrentDrawingTextParagraphUnitEndPosition;
            // Entities outside the current unit's range, or any entity when there is no current
            // unit, are not marked handled. Example: with start 10 and end 25, entity 9 returns
            // here; entity 10 writes the paragraph; entities 11 to 24 are only marked handled;
            // entity 25 is marked handled and moves to the next unit.
            if (paragraphUnit == null || startsAt == null || endsAt == null
                || entity.Position < startsAt.Value || entity.Position > endsAt.Value)
            {
                return;
            }

            // Marking every entity in the range handled keeps the original paragraph's content out
            // of the output, because the paragraph is written whole from the unit.
            _dispatchContext.SetEntityHandled();
            if (entity.Position == startsAt.Value)
            {
                WriteParagraph(entity, paragraphUnit);
            }

            // Both checks run, so a paragraph whose start and end are the same entity is written
            // and moved past in one call.
            if (entity.Position == endsAt.Value)
            {
                _drawingTextWriterContext.MoveToNextDrawingTextParagraphUnit();
            }
        }

        private void WriteParagraph(Entity paragraphEntity, IParagraphUnit paragraphUnit)
        {
            var markupWriter = _drawingTextWriterContext.MarkupWriter;
            // The namespace and the run writer are set up for each paragraph from the markup
            // writer of the part being written at that time.
            _drawingMlNamespace = markupWriter.XmlNamespaceMap.GetDrawingMLNamespace();
            _drawingTextRunWriter.Setup(markupWriter, _drawingMlNamespace);

            // The original start tag is written as it was read, so its attributes are kept.
            markupWriter.Write(paragraphEntity.ToString());
            WriteParagraphProperties(paragraphUnit);

            // The stack and buffer are reset for each paragraph, and a fresh empty set of run
            // properties becomes the base that tag pair formatting builds on.
            _runProperties.Clear();
            _runProperties.Push(new DrawingRunProperties());
            _text.Clear();
            var paragraph = _activeContentParagraphService.GetActiveParagraph(paragraphUnit);
            WriteContainer(paragraph);
            // Text left after the last item is flushed before the end tag is written.
            WriteText();

            markupWriter.WriteEndTag("p", _drawingMlNamespace);
        }

        private void WriteParagraphProperties(IParagraphUnit paragraphUnit)
        {
            // The stored properties are markup text. They are parsed back into entities so the pPr
            // tag can be adjusted before it is written. When none are stored, the paragraph gets
            // no properties element.
            var paragraphProperties = paragraphUnit.GetDefaultContextMetadata(ParagraphPropertiesMetaKey);
            if (string.IsNullOrEmpty(paragraphProperties))
            {
                return;
            }

            foreach (var entity in _parseStringToEntitiesService.ParseStreamToEntities(paragraphProperties))
            {
                // Only the pPr start or empty tag gets its text direction set; nested entities and
                // the end tag are written unchanged.
                if (entity.LocalNameIs("pPr") && entity.IsStartOrEmptyTag())
                {
                    _drawingTextDirectionalitySetter.OverrideTextDirectionality(entity);
                }

                _drawingTextWriterContext.MarkupWriter.Write(entity.ToString());
            }
        }

        private void WriteContainer(IEnumerable<IAbstractMarkupData> container)
        {
            foreach (var item in container)
            {
                WriteItem(item);
            }
        }

        private void WriteItem(IAbstractMarkupData item)
        {
            switch (item)
            {
                case IText text:
                    // Text is buffered rather than written, so adjoining text items under the same
                    // formatting reach the run writer together.
                    _text.Append(text.Properties.Text);
                    break;
                case ITagPair tagPair:
                    WriteTagPair(tagPair);
                    break;
                case IPlaceholderTag placeholder:
                    WritePlaceholder(placeholder);
                    break;
                case IRevisionMarker revisionMarker:
                    // Deleted text is not written; inserted and formatting changes keep their text.
                    if (revisionMarker.Properties.RevisionType != RevisionType.Delete && revisionMarker.Properties.RevisionType != RevisionType.Deleted)
                    {
                        WriteContainer(revisionMarker);
                    }
                    break;
                case IAbstractMarkupDataContainer container:
                    // Segments, comment markers, locked content and other containers hold text.
                    WriteContainer(container);
                    break;
                case ILockedContent lockedContent:
                    WriteContainer(lockedContent.Content);
                    break;
            }
        }

        private void WriteTagPair(ITagPair tagPair)
        {
            // A tag pair without stored DrawingML run formatting adds no run properties; its
            // content is written with the formatting already in force.
            var runPropertiesMarkup = tagPair.TagProperties.GetMetaData(DrawingFormattingConstants.DrawingContentFormattingMetaKey);
            if (string.IsNullOrEmpty(runPropertiesMarkup))
            {
                WriteContainer(tagPair);
                return;
            }

            // Text gathered before the tag pair is flushed with the outer properties, since the
            // pair's properties apply only to its content.
            WriteText();
            var runProperties = DrawingRunPropertiesBuilder.FromEntities(_parseStringToEntitiesService.ParseStreamToEntities(runPropertiesMarkup));
            // The pair's properties are combined with those in force by Override and pushed, so
            // nested pairs build on their enclosing pairs.
            _runProperties.Push(runProperties.Override(_runProperties.Peek()));
            WriteContainer(tagPair);
            // The pair's text is flushed before the pop, so it is written with the pair's
            // properties and not the outer ones.
            WriteText();
            _runProperties.Pop();
        }

        private void WritePlaceholder(IPlaceholderTag placeholder)
        {
            var properties = placeholder.Properties;
            // A special character placeholder becomes plain text and joins the buffered text
            // around it.
            var specialCharacter = properties.GetMetaData(SharedSpecialCharactersConstants.SpecialCharacterPlaceholderMetaKey);
            if (!string.IsNullOrEmpty(specialCharacter))
            {
                _text.Append(specialCharacter);
                return;
            }

            // Field markup is looked for first, then equation markup. A placeholder with neither,
            // and with no special character, writes nothing.
            var originalMarkup = properties.GetMetaData(FieldPlaceholderContentMetaKey) ?? properties.GetMetaData(EquationContentMetaKey);
            if (!string.IsNullOrEmpty(originalMarkup))
            {
                // Buffered text is flushed first so that it comes before the field or equation
                // markup in the output.
                WriteText();
                _drawingTextWriterContext.MarkupWriter.Write(originalMarkup);
            }
        }

        /// <summary>
        /// Writes the text gathered so far as runs with the run properties in force.
        /// </summary>
        private void WriteText()
        {
            if (_text.Length == 0)
            {
                return;
            }

            // The target language code is passed with the innermost run properties, or null when
            // there is no target language.
            _drawingTextRunWriter.WriteRunsForText(_text.ToString(), _powerPointWriterContext.TargetLanguage?.IsoAbbreviation, _runProperties.Peek());
            _text.Clear();
        }
    }
}
