/*
 * Routes each markup entity found inside a w:rPr run-properties block to the consumer that records
 * that kind of formatting. CanHandle accepts an entity only when the scope context returns a
 * non-null previous scope for w:rPr. Handle first updates the ComplexFormattingTagName kept in the
 * shared FormattingContext and marks the entity handled, then drops entities that are ignored or
 * count as skipped advanced font formatting. Entities that remain go to the unsupported-formatting
 * consumer, the w:rPrChange flag is updated, and only entities outside a w:rPrChange block are
 * switched by name to a specific consumer. Both FormattingContext values persist between calls, so
 * their state depends on the order in which start and end tags arrive.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.Formatting;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class FormattingRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly FormattingContext _formattingContext;
        private readonly EntityScopeContext _scope;
        /// <summary>
        /// Holds an UnsupportedFormattingConsumer; it is given every entity that passes the skip
        /// checks, before the w:rPrChange check, so it also sees entities inside a w:rPrChange
        /// block.
        /// </summary>
        private readonly UnsupportedFormattingConsumer _preserveAllFormattingConsumer;
        private readonly FormattingWithBooleanValueConsumer _formattingWithBooleanValueConsumer;
        /// <summary>
        /// Given a formatting name plus an attribute name; every call in HandleEntity passes
        /// "w:val" as that attribute name.
        /// </summary>
        private readonly FormattingWithStringValueConsumer _formattingWithTextValueConsumer;
        private readonly UnderlineConsumer _underlineConsumer;
        private readonly StrikethroughConsumer _strikethroughConsumer;
        private readonly RunFontsConsumer _runFontsConsumer;
        private readonly FontSizeConsumer _fontSizeConsumer;
        private readonly VerticalTextAlignmentConsumer _verticalTextAlignmentConsumer;
        private readonly CapsConsumer _capsConsumer;
        private readonly RunStyleConsumer _runStyleConsumer;
        private readonly TextOutlineTypeConsumer _textOutlineTypeConsumer;

        public FormattingRoute(DocxParserContext docxParserContext,
                               FormattingContext formattingContext,
                               EntityScopeContext scope,
                               UnsupportedFormattingConsumer preserveAllFormattingConsumer,
                               FormattingWithBooleanValueConsumer formattingWithBooleanValueConsumer,
                               FormattingWithStringValueConsumer formattingWithTextValueConsumer,
                               UnderlineConsumer underlineConsumer,
                               StrikethroughConsumer strikethroughConsumer,
                               RunFontsConsumer runFontsConsumer,
                               FontSizeConsumer fontSizeConsumer,
                               VerticalTextAlignmentConsumer verticalTextAlignmentConsumer,
                               CapsConsumer capsConsumer,
                               RunStyleConsumer runStyleConsumer,
                               TextOutlineTypeConsumer textOutlineTypeConsumer)
        {
            _docxParserContext = docxParserContext;
            _formattingContext = formattingContext;
            _scope = scope;
            _preserveAllFormattingConsumer = preserveAllFormattingConsumer;
            _formattingWithBooleanValueConsumer = formattingWithBooleanValueConsumer;
            _formattingWithTextValueConsumer = formattingWithTextValueConsumer;
            _underlineConsumer = underlineConsumer;
            _strikethroughConsumer = strikethroughConsumer;
            _runFontsConsumer = runFontsConsumer;
            _fontSizeConsumer = fontSizeConsumer;
            _verticalTextAlignmentConsumer = verticalTextAlignmentConsumer;
            _capsConsumer = capsConsumer;
            _runStyleConsumer = runStyleConsumer;
            _textOutlineTypeConsumer = textOutlineTypeConsumer;
        }

        /// <summary>
        /// The entity's own name plays no part here; acceptance depends only on whether the scope
        /// context has a w:rPr scope recorded.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return _scope.PreviousScope("w:rPr") != null;
        }

        /// <summary>
        /// The complex-tag name is updated before the skip check because NeedToSkipThisEntity reads
        /// it, so children of an ignored complex tag are skipped as well; the entity is marked
        /// handled even when it is then skipped.
        /// </summary>
        public void Handle(Entity entity)
        {
            SetFlagForProcessingComplexFormatting(entity);
            _docxParserContext.SetEntityHandled();
            if (NeedToSkipThisEntity(entity.Name))
            {
                return;
            }

            // Runs before the w:rPrChange return, so entities inside a recorded change still reach
            // this consumer.
            _preserveAllFormattingConsumer.Consume(entity);

            // The w:rPrChange start tag sets the flag and then returns below; its end tag clears
            // the flag first and so falls through to HandleEntity, where no case matches it.
            SetIsInsideRprChangePropertie(entity);
            //w:rPrChange - the properties of the run that were used before the change recorded here preceded entity
            //example: <w:rPr>rendering properties for new/changed text</w:rPr> <w:rPrChange>rendering properties for old/removed text< /w:rPrChange>
            //currently ignore and remove the entities found within this entity
            if (_formattingContext.IsInsideRprChange)
            {
                return;
            }

            HandleEntity(entity);
        }

        /// <summary>
        /// Names not listed fall through with no action. Several names share one consumer: w:strike
        /// and w:dstrike, w:smallCaps and w:caps, w:shadow and w14:shadow, and w:vanish and
        /// w:specVanish, which are both recorded as "hidden".
        /// </summary>
        private void HandleEntity(Entity entity)
        {
            switch (entity.Name)
            {
                // The dash type is consumed only while a complex formatting tag is open, that is,
                // while ComplexFormattingTagName is non-empty.
                case "w14:prstDash":
                    if (EntityIsInsideAComplexFormatting())
                    {
                        _textOutlineTypeConsumer.Consume(entity);
                    }                 
                    break;
                case "w:b":
                    // Bold and italic use the framework's Bold.Name and Italic.Name, while emboss,
                    // imprint, outline, shadow and hidden below use literal strings.
                    _formattingWithBooleanValueConsumer.Consume(entity, Bold.Name);
                    break;
                case "w:i":
                    _formattingWithBooleanValueConsumer.Consume(entity, Italic.Name);
                    break;
                case "w:u":
                    _underlineConsumer.Consume(entity);
                    break;
                case "w:strike":
                case "w:dstrike":
                    _strikethroughConsumer.Consume(entity);
                    break;
                case "w:rFonts":
                    _runFontsConsumer.Consume(entity);
                    break;
                case "w:sz":
                    _fontSizeConsumer.Consume(entity);
                    break;
                case "w:highlight":
                    // Highlight is recorded under the background colour name, not as a separate
                    // highlight property.
                    _formattingWithTextValueConsumer.Consume(entity, BackgroundColor.Name, "w:val");
                    break;
                case "w:color":
                    _formattingWithTextValueConsumer.Consume(entity, TextColor.Name, "w:val");
                    break;
                case "w:vertAlign":
                    _verticalTextAlignmentConsumer.Consume(entity);
                    break;
                case "w:smallCaps":
                case "w:caps":
                    _capsConsumer.Consume(entity);
                    break;
                case "w:emboss":
                    _formattingWithBooleanValueConsumer.Consume(entity, "emboss");
                    break;
                case "w:imprint":
                    _formattingWithBooleanValueConsumer.Consume(entity, "imprint");
                    break;
                case "w:outline":
                    _formattingWithBooleanValueConsumer.Consume(entity, "outline");
                    break;
                case "w:shadow":
                case "w14:shadow":
                    _formattingWithBooleanValueConsumer.Consume(entity, "shadow");
                    break;
                case "w:vanish":
                case "w:specVanish":
                    _formattingWithBooleanValueConsumer.Consume(entity, "hidden");
                    break;
                case "w:bdr":
                    _formattingWithTextValueConsumer.Consume(entity, "border", "w:val");
                    break;
                case "w:effect":
                    _formattingWithTextValueConsumer.Consume(entity, "effect", "w:val");
                    break;
                case "w:rStyle":
                    _runStyleConsumer.Consume(entity);
                    break;
            }
        }

        /// <summary>
        /// Only start and end tags of w:rPrChange change the flag; every other entity, and any
        /// other entity type, leaves it as it is.
        /// </summary>
        private void SetIsInsideRprChangePropertie(Entity entity)
        {
            if (entity.Name == "w:rPrChange" && entity.EntityType == EntityType.StartTag)
            {
                _formattingContext.IsInsideRprChange = true;
            }

            if (entity.Name == "w:rPrChange" && entity.EntityType == EntityType.EndTag)
            {
                _formattingContext.IsInsideRprChange = false;
            }
        }

        /// <summary>
        /// Four checks are made, each against both the entity's own name and the open complex tag
        /// name. With SkipAdvancedFontFormatting on, a child of an advanced-font complex tag is
        /// skipped even if its own name is not in AdvancedFontEntities. An empty complex tag name
        /// disables the second and fourth checks.
        /// </summary>
        private bool NeedToSkipThisEntity(string entityName)
        {
            if (WordFormattingConstants.IgnoredFormattingEntities.Contains(entityName))
            {
                return true;
            }

            if (!string.IsNullOrEmpty(_formattingContext.ComplexFormattingTagName) && WordFormattingConstants.IgnoredFormattingEntities.Contains(_formattingContext.ComplexFormattingTagName))
            {
                return true;
            }

            if (_docxParserContext.CommonSettings.SkipAdvancedFontFormatting && WordFormattingConstants.AdvancedFontEntities.Contains(entityName))
            {
                return true;
            }

            if (_docxParserContext.CommonSettings.SkipAdvancedFontFormatting && !string.IsNullOrEmpty(_formattingContext.ComplexFormattingTagName) && WordFormattingConstants.AdvancedFontEntities.Contains(_formattingContext.ComplexFormattingTagName))
            {
                return true;
            }

            return false;
        }

        private bool EntityIsInsideAComplexFormatting()
        {
            return !string.IsNullOrEmpty(_formattingContext.ComplexFormattingTagName);
        }

        /// <summary>
        /// The three steps run in order on the same entity. A start tag outside w:rPrChange that
        /// the scope context places in w:rPr scope, other than mc:AlternateContent, replaces the
        /// stored name; a later matching end tag clears it.
        /// </summary>
        private void SetFlagForProcessingComplexFormatting(Entity entity)
        {
            if (!_formattingContext.IsInsideRprChange && entity.Name != "mc:AlternateContent" && _scope.IsInScope("w:rPr", entity.Name) && entity.EntityType == EntityType.StartTag)
            {
                _formattingContext.ComplexFormattingTagName = entity.Name;
            }

            // Example: inside w:rPrChange with no name stored, any end tag sets the name to
            // "w:rPrChange". It stays set until the w:rPrChange end tag arrives, because the check
            // below then matches and clears it in the same call.
            if (_formattingContext.IsInsideRprChange && entity.EntityType == EntityType.EndTag && string.IsNullOrEmpty(_formattingContext.ComplexFormattingTagName))
            {
                _formattingContext.ComplexFormattingTagName = "w:rPrChange";
            }

            if (entity.Name == _formattingContext.ComplexFormattingTagName && entity.EntityType == EntityType.EndTag)
            {
                _formattingContext.ComplexFormattingTagName = string.Empty;
            }
        }
    }
}
