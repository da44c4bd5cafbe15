/*
 * Adapts the shared entity conversion service to the text conversion interface, so PowerPoint text
 * and attribute values are converted forward and back by the same entity rules.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text
{
	internal class PptxTextConversionService : ITextConversionService
	{
		private readonly EntityConversionService _entityConversionService;

		public PptxTextConversionService(EntityConversionService entityConversionService)
		{
			_entityConversionService = entityConversionService;
		}

		public string ConvertForward(string textEntityValue) => _entityConversionService.ForwardEntityConversion(textEntityValue);

		public string ConvertBackward(string translatedText) => _entityConversionService.BackwardEntityConversion(translatedText);

		/// <summary>
		/// The attribute variants are virtual and use the same entity conversion as plain text, so
		/// a subclass can give attributes different handling.
		/// </summary>
		public virtual string ConvertForwardForAttributeValue(string text) => _entityConversionService.ForwardEntityConversion(text);

		public virtual string ConvertBackwardForAttributeValue(string text) => _entityConversionService.BackwardEntityConversion(text);

		public string ForwardUriConversion(string uri) => _entityConversionService.ForwardUriConversion(uri);

		public string BackwardUriConversion(string uri, string uriProtocolScheme = "") => _entityConversionService.BackwardUriConversion(uri, string.Empty);
	}
}
