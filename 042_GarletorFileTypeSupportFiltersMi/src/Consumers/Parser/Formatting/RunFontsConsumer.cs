/*
 * Picks one font name from a w:rFonts element and writes it to the current formatting placeholder
 * as the font name. The first non-empty attribute, in a fixed order, wins.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting
{
    /// <summary>
    /// The font of a run (w:rFonts): the one of its Latin text, else of its complex script or
    /// East Asian text.
    /// </summary>
    internal class RunFontsConsumer
    {
        /// <summary>
        /// Order of preference: w:ascii, then w:hAnsi, w:cs and w:eastAsia. For example, with
        /// w:ascii missing, w:hAnsi = X and w:cs = Y, the result is X.
        /// </summary>
        private static readonly string[] FontAttributes = { "w:ascii", "w:hAnsi", "w:cs", "w:eastAsia" };

        private readonly FormattingContext _formattingContext;
        private readonly DocxParserContext _docxParserContext;

        public RunFontsConsumer(FormattingContext formattingContext, DocxParserContext docxParserContext)
        {
            _formattingContext = formattingContext;
            _docxParserContext = docxParserContext;
        }

        public virtual void Consume(Entity entity)
        {
            var placeholder = _formattingContext.LastFormattingPlaceholder;
            if (placeholder == null)
            {
                return;
            }

            // The method returns at the first hit, so a lower-ranked attribute never overrides it.
            // If none of these four attributes is set, nothing is written, for example when the
            // element carries only theme attributes.
            foreach (var attributeName in FontAttributes)
            {
                var fontName = entity.GetAttributeValue(attributeName);
                if (!string.IsNullOrEmpty(fontName))
                {
                    placeholder.Properties.SetMetaData(FontName.Name, fontName);
                    return;
                }
            }
        }
    }
}
