/*
 * Turns each w:sym start tag into a placeholder that carries the font and character code, with
 * metadata marking it as a symbol. When the code is readable hex, the placeholder also gets the
 * character as its text equivalent and a display text. The placeholder goes into the current
 * container either way.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    /// <summary>
    /// A symbol (w:sym, a character of a symbol font) becomes a placeholder "&lt;symbol font=..
    /// value=../&gt;" that stands for its character; the writer writes the w:sym again.
    /// </summary>
    internal class SymbolTagConsumer
    {
        public const string SymbolPlaceholderTagFormat = "<symbol font=\"{0}\" value=\"{1}\"/>";

        private readonly DocxParserContext _docxParserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly FormattingService _formattingService;

        public SymbolTagConsumer(DocxParserContext docxParserContext, GarletorFrameworkService garletorFrameworkService, FormattingService formattingService)
        {
            _docxParserContext = docxParserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _formattingService = formattingService;
        }

        public virtual void Consume(Entity entity)
        {
            if (entity.IsEndTag())
            {
                return;
            }

            // Missing attributes give empty strings, so a bare w:sym still yields a placeholder
            // with an empty font and value.
            var font = entity.GetAttributeValueOrEmpty("w:font");
            var characterCode = entity.GetAttributeValueOrEmpty("w:char");
            // Both values are XML-escaped, so a quote or ampersand in the font name cannot break
            // the attribute syntax of the tag content.
            var placeholder = _garletorFrameworkService.CreatePlaceholder(string.Format(SymbolPlaceholderTagFormat,
                System.Security.SecurityElement.Escape(font), System.Security.SecurityElement.Escape(characterCode)));
            placeholder.Properties.SetMetaData("TagType", "Symbol");

            // w:char is plain hex without a prefix: "F04A" gives 0xF04A and the character U+F04A.
            // A value that isn't hex leaves the text equivalent and display text unset.
            if (int.TryParse(characterCode, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var code))
            {
                var character = ((char)code).ToString();
                placeholder.Properties.TextEquivalent = character;
                // A character of a symbol font shows as itself only in that font.
                placeholder.Properties.DisplayText = _formattingService.IsSpecialFont(font) ? font + ": " + characterCode : character;
            }

            _docxParserContext.AddElementInCurrentContainer(placeholder);
        }
    }
}
