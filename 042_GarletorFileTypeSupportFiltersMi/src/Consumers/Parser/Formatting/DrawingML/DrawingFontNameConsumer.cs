using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting.DrawingML
{
    /// <summary>
    /// The font shown for DrawingML text is the one of its run properties for the kind of script
    /// of the source language: a:latin, a:ea (East Asian) or a:cs (complex script). Fonts of the
    /// theme ("+mn-lt") name no font.
    /// </summary>
    internal class DrawingFontNameConsumer
    {
        private readonly FormattingContext _formattingContext;
        private readonly ILanguageProvider _languageProvider;

        public DrawingFontNameConsumer(FormattingContext formattingContext, ILanguageProvider languageProvider)
        {
            _formattingContext = formattingContext;
            _languageProvider = languageProvider;
        }

        public virtual void Consume(Entity entity)
        {
            var placeholder = _formattingContext.LastFormattingPlaceholder;
            var typeface = entity.GetAttributeValue("typeface");
            if (placeholder == null || entity.IsEndTag() || string.IsNullOrEmpty(typeface) || typeface.StartsWith("+") ||
                entity.Name != FontEntityForSourceLanguage())
            {
                return;
            }

            placeholder.Properties.SetMetaData(FontName.Name, typeface);
        }

        private string FontEntityForSourceLanguage()
        {
            switch (_languageProvider.SourceLanguageType)
            {
                case LanguageType.EastAsian:
                    return "a:ea";
                case LanguageType.Bidi:
                    return "a:cs";
                default:
                    return "a:latin";
            }
        }
    }
}
