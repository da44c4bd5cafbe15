using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// The source text of a paragraph unit, with the text of its tracked changes.
    /// </summary>
    internal class TextExtractorService
    {
        private readonly ExtendedDocxTextExtractorVisitor _textExtractorVisitor;

        public TextExtractorService(ExtendedDocxTextExtractorVisitor textExtractorVisitor)
        {
            _textExtractorVisitor = textExtractorVisitor;
        }

        public virtual string ExtractText(IParagraphUnit paragraphUnit)
        {
            return paragraphUnit?.Source == null ? string.Empty : _textExtractorVisitor.ExtractText(paragraphUnit.Source);
        }
    }
}
