/*
 * Handles entities only while the scope context returns a previous "a:rPr" scope; any other entity
 * passes through untouched. Each accepted entity first updates ComplexFormattingTagName in the
 * shared FormattingProcessingContext. It is then marked handled and given to
 * UnsupportedFormattingConsumer. Finally, it goes to at most one specialised consumer chosen by
 * its name.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.Formatting.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
    internal class DrawingFormattingRoute
    {
        public DrawingFormattingRoute(DocxParserProcessingContext docxParserContext, FormattingProcessingContext formattingContext, EntityScopeContext scope, UnsupportedFormattingConsumer unsupportedFormattingConsumer, DrawingFontNameConsumer drawingFontNameConsumer, FormattingWithStringValueConsumer formattingWithStringValueConsumer, FormattingWithBooleanValueConsumer formattingWithBooleanValueConsumer, DrawingTextOutlineConsumer drawingTextOutlineConsumer)
        {
            _docxParserContext = docxParserContext;
            _formattingContext = formattingContext;
            _scope = scope;
            _unsupportedFormattingConsumer = unsupportedFormattingConsumer;
            _drawingFontNameConsumer = drawingFontNameConsumer;
            _formattingWithStringValueConsumer = formattingWithStringValueConsumer;
            _formattingWithBooleanValueConsumer = formattingWithBooleanValueConsumer;
            _drawingTextOutlineConsumer = drawingTextOutlineConsumer;
        }

        public void Handle(Entity entity)
        {
            if (_scope.PreviousScope("a:rPr") == null)
            {
                return;
            }

            // The flag changes before any consumer runs: a start tag sets it before the consumers
            // see that tag, and a matching end tag clears it before they see the end tag.
            SetFlagForProcessingComplexFormatting(entity);

            _docxParserContext.SetEntityHandled();

            // Every accepted entity reaches this consumer, whether or not ChooseConsumer later
            // finds a specific one.
            _unsupportedFormattingConsumer.Consume(entity);

            ChooseConsumer(entity);
        }

        private void ChooseConsumer(Entity entity)
        {
            // Branches are tried in order and the first match wins, so a name in
            // SupportedFontEntities never reaches the later checks, even if it also appears in
            // EffectListFormattingTagsMapping.
            if (DrawingFormattingConstants.SupportedFontEntities.Any(e => e == entity.Name))
            {
                _drawingFontNameConsumer.Consume(entity);
            }
            else if (entity.Name == "a:sym")
            {
                // Passes the fixed pair "SymbolTypeface" and "typeface" for every "a:sym" entity.
                _formattingWithStringValueConsumer.Consume(entity, "SymbolTypeface", "typeface");
            }
            else if (entity.Name == "a:prstDash" || entity.Name == "a:ln")
            {
                _drawingTextOutlineConsumer.Consume(entity);
            }
            else
            {
                string tagName;

                // A name absent from the mapping gets no specific consumer, so only
                // UnsupportedFormattingConsumer has seen it. When the name is found, the mapped
                // tag name is what the boolean consumer receives.
                if (DrawingFormattingConstants.EffectListFormattingTagsMapping.TryGetValue(entity.Name, out tagName))
                {
                    _formattingWithBooleanValueConsumer.Consume(entity, tagName);
                }
            }
        }

        private void SetFlagForProcessingComplexFormatting(Entity entity)
        {
            // Stores the name only for a start tag that passes IsInScope("a:rPr", name); for
            // example, a start tag "a:ln" that meets this test stores "a:ln".
            if (_scope.IsInScope("a:rPr", entity.Name) && entity.EntityType == EntityType.StartTag)
            {
                _formattingContext.ComplexFormattingTagName = entity.Name;
            }

            // Only an end tag carrying the stored name clears it, so end tags of other elements
            // leave the stored value in place; clearing uses string.Empty, not null.
            if (entity.Name == _formattingContext.ComplexFormattingTagName && entity.EntityType == EntityType.EndTag)
            {
                _formattingContext.ComplexFormattingTagName = string.Empty;
            }
        }

        private readonly DocxParserProcessingContext _docxParserContext;

        private readonly FormattingProcessingContext _formattingContext;

        private readonly EntityScopeContext _scope;

        private readonly DrawingFontNameConsumer _drawingFontNameConsumer;

        private readonly FormattingWithStringValueConsumer _formattingWithStringValueConsumer;

        private readonly FormattingWithBooleanValueConsumer _formattingWithBooleanValueConsumer;

        private readonly DrawingTextOutlineConsumer _drawingTextOutlineConsumer;

        private readonly UnsupportedFormattingConsumer _unsupportedFormattingConsumer;
    }
}
