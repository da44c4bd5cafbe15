/*
 * Copies a signatureline element's attributes into the shared OldShapeContext. CanHandle accepts
 * any entity with that local name that is not an end tag. Handle first initializes a new signature
 * in the context and sets the current sheet's relative path. It then reads the suggested signer
 * name, title, email and id attributes. Each value is converted with the attribute-value
 * conversion and set only when it is non-empty.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SignatureLines
{
	internal class SignatureLineRoute : IRoute<Entity>
	{
		private readonly OldShapeContext _oldShapeContext;
		private readonly ExcelParserContext _excelParserContext;
		private readonly XlsxTextConversionService _xlsxTextConversionService;

		public SignatureLineRoute(OldShapeContext oldShapeContext, ExcelParserContext excelParserContext, XlsxTextConversionService xlsxTextConversionService)
		{
			_oldShapeContext = oldShapeContext;
			_excelParserContext = excelParserContext;
			_xlsxTextConversionService = xlsxTextConversionService;
		}

		public bool CanHandle(Entity entity)
		{
			// Rejecting end tags means the closing tag does not initialize the signature a second
			// time.
			if (!entity.LocalNameIs("signatureline") || entity.IsEndTag())
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// Runs before any setter, so the name, title, email and id below are written into the
			// newly initialized signature.
			_oldShapeContext.InitializeSignature();
			_oldShapeContext.SetSheetRelativePath(_excelParserContext.CurrentSheet.Reference.RelativePath);

			ExtractName(entity);
			ExtractTitle(entity);
			ExtractEmail(entity);
			ExtractId(entity);
		}

		private void ExtractId(Entity entity)
		{
			// Unlike the other three fields, id is read with GetAttributeValue rather than by
			// looking up the attribute by local name.
			var attributeValue = entity.GetAttributeValue("id");
			if (!string.IsNullOrEmpty(attributeValue))
			{
				var convertedString = _xlsxTextConversionService.ConvertForwardForAttributeValue(attributeValue);
				_oldShapeContext.SetId(convertedString);
			}
		}

		private void ExtractEmail(Entity entity)
		{
			var attributeValue = entity.GetAttributeByLocalName("suggestedsigneremail").Value;
			// A null or empty value skips the setter, so the context keeps whatever value
			// InitializeSignature left for the email.
			if (!string.IsNullOrEmpty(attributeValue))
			{
				var convertedString = _xlsxTextConversionService.ConvertForwardForAttributeValue(attributeValue);

				_oldShapeContext.SetEmail(convertedString);
			}
		}

		private void ExtractTitle(Entity entity)
		{
			var attributeValue = entity.GetAttributeByLocalName("suggestedsigner2").Value;
			// Title comes from "suggestedsigner2" and is converted in the same way as the name.
			if (!string.IsNullOrEmpty(attributeValue))
			{
				var convertedString = _xlsxTextConversionService.ConvertForwardForAttributeValue(attributeValue);

				_oldShapeContext.SetTitle(convertedString);
			}
		}

		private void ExtractName(Entity entity)
		{
			var attributeValue = entity.GetAttributeByLocalName("suggestedsigner").Value;
			// Name comes from "suggestedsigner". It is the first field extracted after
			// initialization.
			if (!string.IsNullOrEmpty(attributeValue))
			{
				var convertedString = _xlsxTextConversionService.ConvertForwardForAttributeValue(attributeValue);

				_oldShapeContext.SetName(convertedString);
			}
		}
	}
}
