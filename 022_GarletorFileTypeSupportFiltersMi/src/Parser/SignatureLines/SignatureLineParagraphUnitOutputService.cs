/*
 * Turns one parsed signature line into paragraph units for the bilingual content handler. It
 * outputs one unit each for a non-empty name, title and email, in that order, plus an
 * alternative-text unit when that text is present. Each unit gets custom context info, the stored
 * parent context info, one source text and metadata giving its field type, the worksheet relative
 * path and the signature line id. The alternative-text unit also carries the shape id. The
 * signature line is held in a field during a call so that the private helpers can read it.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Resources;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SignatureLines
{
	internal class SignatureLineParagraphUnitOutputService
	{
		private readonly ContextInfoContext _contextInfoContext;
		private readonly GarletorFrameworkService _garletorFrameworkService;
		/// <summary>
		/// A factory, so the handler is obtained anew each time a unit is sent.
		/// </summary>
		private readonly Func<IBilingualContentHandler> _bilingualContentHandler;
		/// <summary>
		/// Overwritten at the start of each public call and read by the helpers in place of a
		/// parameter, so the helpers are only valid after that assignment.
		/// </summary>
		private SignatureLine _signatureLine;

		public SignatureLineParagraphUnitOutputService(ContextInfoContext contextInfoContext, GarletorFrameworkService garletorFrameworkService, Func<IBilingualContentHandler> bilingualContentHandler)
		{
			_contextInfoContext = contextInfoContext;
			_garletorFrameworkService = garletorFrameworkService;
			_bilingualContentHandler = bilingualContentHandler;
		}

		public void OutputParagraphUnitsForSignatureLines(SignatureLine signatureLine)
		{
			_signatureLine = signatureLine;

			// The paragraph-type strings are the same attribute names SignatureLineRoute reads
			// from the signatureline element.
			OutputParagraphUnit(signatureLine.Name,
				ExcelStringResources.SignatureLineNameContextInformationDescription,
				"suggestedsigner");
			OutputParagraphUnit(signatureLine.Title,
				ExcelStringResources.SignatureLineTitleContextInformationDescription,
				"suggestedsigner2");
			OutputParagraphUnit(signatureLine.Email,
				ExcelStringResources.SignatureLineEmailContextInformationDescription,
				"suggestedsigneremail");

			// Alternative text is checked here, while the other three fields are checked inside
			// OutputParagraphUnit, so an empty field produces no unit.
			if (!string.IsNullOrEmpty(_signatureLine.AlternativeText))
			{
				OutputAlternativeTextParagraphUnit();
			}
		}

		private void OutputParagraphUnit(string signatureLineField, string signatureElementDescription, string paragraphType)
		{
			// A null or empty field returns at once, so no empty paragraph unit reaches the
			// handler.
			if (string.IsNullOrEmpty(signatureLineField))
			{
				return;
			}

			var contextInfo = _garletorFrameworkService.CreateCustomContextInfo(
				ExcelStringResources.SignatureLineContextInformationCode,
				ExcelStringResources.SignatureLineContextInformationName,
				signatureElementDescription);

			var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(contextInfo);
			// Adds the stored parent context info after the unit has been created with its own
			// signature-line context.
			SetParentContextInformation(paragraphUnit);
			var text = _garletorFrameworkService.CreateText(signatureLineField);

			paragraphUnit.Source.Add(text);

			// The paragraph type records which signature-line field this unit holds, for example
			// "suggestedsigner2" for the title.
			SetGeneralMetaData(paragraphUnit, paragraphType);

			_bilingualContentHandler().ProcessParagraphUnit(paragraphUnit);
		}

		private void OutputAlternativeTextParagraphUnit()
		{
			var contextInfo = _garletorFrameworkService.CreateCustomContextInfo(
				ExcelStringResources.AlternativeTextContextInformationCode,
				ExcelStringResources.AlternativeTitleContextInformationName,
				ExcelStringResources.AlternativeTextSignatureLineDescription);

			var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(contextInfo);
			SetParentContextInformation(paragraphUnit);
			var text = _garletorFrameworkService.CreateText(_signatureLine.AlternativeText);

			paragraphUnit.Source.Add(text);

			// Only the alternative-text unit gets the shape id. Its type is "alt", set below.
			paragraphUnit.SetDefaultContextMetadata(SignatureLineConstants.ShapeIdMetaDataKey, _signatureLine.ShapeId);

			SetGeneralMetaData(paragraphUnit, "alt");

			_bilingualContentHandler().ProcessParagraphUnit(paragraphUnit);
		}

		private void SetGeneralMetaData(IParagraphUnit paragraphUnit, string paragraphType)
		{
			// All units from one signature line share the same worksheet path and id, and they
			// differ only in paragraph type.
			paragraphUnit.SetDefaultContextMetadata(SignatureLineConstants.SignatureLineMetaDataKey, paragraphType);
			paragraphUnit.SetDefaultContextMetadata(SignatureLineConstants.WorksheetRelativePathMetaDataKey, _signatureLine.WorksheetRelativePath);
			paragraphUnit.SetDefaultContextMetadata(SignatureLineConstants.SigLineIdMetaDataKey, _signatureLine.Id);
		}

		private void SetParentContextInformation(IParagraphUnit paragraphUnit)
		{
			_contextInfoContext.AddStoredContextInfoToParagraphUnit(paragraphUnit);
		}
	}
}
