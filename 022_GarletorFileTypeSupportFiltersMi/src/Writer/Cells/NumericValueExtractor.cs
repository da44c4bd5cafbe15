/*
 * Extends the shared text extractor visitor so that placeholder tags add the text the converter
 * extracts from them to the collected text.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Cells
{
	internal class NumericValueExtractor : CommonTextExtractorVisitor
	{
		private readonly TextToAbstractMarkupDataConverter _textToAbstractMarkupDataConverter;

		public NumericValueExtractor(TextToAbstractMarkupDataConverter textToAbstractMarkupDataConverter)
		{
			_textToAbstractMarkupDataConverter = textToAbstractMarkupDataConverter;
		}

		public override void VisitPlaceholderTag(IPlaceholderTag tag)
		{
			string extractedText = _textToAbstractMarkupDataConverter.ExtractText(tag);
			// Null or empty extracted text adds nothing, so a placeholder without text leaves the
			// result unchanged.
			if (!string.IsNullOrEmpty(extractedText))
			{
				AppendExtractedText(extractedText);
			}
		}
	}
}
