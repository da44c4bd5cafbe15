/*
 * Turns a data validation rule read from a sheet into paragraph units and passes each one to the
 * bilingual content handler. ProcessDataValidation skips rules on hidden cells unless hidden
 * content is to be processed. It then emits the list text, the error title and body, and the
 * prompt title and body, in that order. Every unit carries the rule's cell range reference and
 * sheet relative path as metadata. Titles and bodies also carry a character length limit context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation.PreRead;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Resources;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;
using System.Drawing;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid
{
	internal class DataValidationProcessor
	{
		/// <summary>
		/// This is a factory rather than a handler, so each paragraph unit goes to whatever handler
		/// the delegate returns at the moment it is called.
		/// </summary>
		private readonly Func<IBilingualContentHandler> _contentHandler;
		private readonly ExcelParserContext _excelParserContext;
		private readonly GarletorFrameworkService _garletorFrameworkService;

		public DataValidationProcessor(GarletorFrameworkService garletorFrameworkService, Func<IBilingualContentHandler> contentHandler, ExcelParserContext excelParserContext)
		{
			_garletorFrameworkService = garletorFrameworkService;
			_contentHandler = contentHandler;
			_excelParserContext = excelParserContext;
		}

		public void ProcessDataValidation(DataValidation validationEntity)
		{
			// Only the rule's top-left cell is checked. If that cell is hidden and hidden content
			// is off, none of the rule's text is emitted.
			if (!_excelParserContext.Settings.CommonSettings.ProcessHiddenContent &&
				_excelParserContext.CurrentSheet.IsHiddenCell(validationEntity.TopLeftCellReference))
			{
				return;
			}

			HandleTextElement(validationEntity);
			HandleErrorParagraphs(validationEntity);
			HandlePromptParagraphs(validationEntity);
		}

		private void HandleTextElement(DataValidation entity)
		{
			if (entity.TextContent == null)
			{
				return;
			}

			// The content is split on every comma with no quote handling, so "Yes,No" yields two
			// units, "Yes" and "No". Each piece, including an empty one from ",,", becomes a unit
			// with the plain cell context and no length limit.
			var splitTextcontent = entity.TextContent.Split(',');

			foreach (var textContent in splitTextcontent)
			{
				var contextInfo = _garletorFrameworkService.CreateContextInfo("garletor:cell");
				var pu = CreateParagraphUnit(textContent, entity.SheetRelativePath, entity.ReferenceAttributeValue, contextInfo);

				_contentHandler().ProcessParagraphUnit(pu);
			}
		}

		private void HandleErrorParagraphs(DataValidation entity)
		{
			// A null or empty title and a null or empty body are each skipped on their own, so
			// either one may be emitted without the other.
			if (!string.IsNullOrEmpty(entity.ErrorTitle))
			{
				var contextInfo = _garletorFrameworkService.CreateCustomContextInfo(
					"DET",
					ExcelStringResources.DataValidationContextErrorTitle,
					ExcelStringResources.DataValidationContextErrorTitleDescription,
					Color.FromArgb(100, 230, 0, 0));

				// The error title is capped at 32 characters, and the error body below at 255.
				var paragraphUnit = CreateParagraphUnit(entity.ErrorTitle, entity.SheetRelativePath, entity.ReferenceAttributeValue, contextInfo, 32);

				_contentHandler().ProcessParagraphUnit(paragraphUnit);
			}

			if (!string.IsNullOrEmpty(entity.ErrorBody))
			{
				var contextInfo = _garletorFrameworkService.CreateCustomContextInfo(
					"DEB",
					ExcelStringResources.DataValidationContextErrorMessage,
					ExcelStringResources.DataValidationContextErrorBodyDescription,
					Color.FromArgb(100, 230, 0, 0));
				var paragraphUnit = CreateParagraphUnit(entity.ErrorBody, entity.SheetRelativePath, entity.ReferenceAttributeValue, contextInfo,
					255);

				_contentHandler().ProcessParagraphUnit(paragraphUnit);
			}
		}

		private void HandlePromptParagraphs(Validation.DataValidation entity)
		{
			// Prompts use the same 32 and 255 character limits as errors but get their own context
			// codes and colour, which keeps them apart from error text.
			if (!string.IsNullOrEmpty(entity.PromptTitle))
			{
				var contextInfo = _garletorFrameworkService.CreateCustomContextInfo(
					"DPT",
					ExcelStringResources.DataValidationContextPromptTitle,
					ExcelStringResources.DataValidationContextPromptTitleDescription,
					Color.YellowGreen);
				var paragraphUnit = CreateParagraphUnit(entity.PromptTitle, entity.SheetRelativePath, entity.ReferenceAttributeValue, contextInfo, 32);

				_contentHandler().ProcessParagraphUnit(paragraphUnit);
			}

			if (!string.IsNullOrEmpty(entity.PromptBody))
			{
				var contextInfo = _garletorFrameworkService.CreateCustomContextInfo(
					"DPB",
					ExcelStringResources.DataValidationContextPromptMessage,
					ExcelStringResources.DataValidationContextPromptMessageDescription,
					Color.YellowGreen);
				var paragraphUnit = CreateParagraphUnit(entity.PromptBody, entity.SheetRelativePath, entity.ReferenceAttributeValue, contextInfo, 255);

				_contentHandler().ProcessParagraphUnit(paragraphUnit);
			}
		}

		/// <summary>
		/// With maxLength 0, the default used for list text, no length context is added. Any
		/// positive value attaches one built by BuildLengthRestrictionContextInfo.
		/// </summary>
		private IParagraphUnit CreateParagraphUnit(string text, string sheetRelativePath, string cellRangeReference, IContextInfo contextInfo, int maxLength = 0)
		{
			var paragraphUnit = _garletorFrameworkService.CreateCustomParagraphUnit(contextInfo);
			var svText = _garletorFrameworkService.CreateText(text);
			paragraphUnit.Source.Add(svText);
			paragraphUnit.DefaultContext().SetMetaData(DataValidationConstants.DataValidationReferenceMetadataKey, cellRangeReference);
			paragraphUnit.DefaultContext().SetMetaData(DataValidationConstants.DataValidationSheetRelativePathMetadataKey, sheetRelativePath);

			if (maxLength > 0)
			{
				var contextInfoLengths = BuildLengthRestrictionContextInfo(maxLength);
				paragraphUnit.Properties.Contexts.Contexts.Add(contextInfoLengths);
			}

			return paragraphUnit;
		}

		private IContextInfo BuildLengthRestrictionContextInfo(int maxValue)
		{
			// Builds a transfer-purpose context stating a limit counted in characters. The value
			// is formatted with the invariant culture, so 255 is always written as "255" whatever
			// the machine's locale.
			var contextInfoLengths = _garletorFrameworkService.CreateContextInfo("x-tm-length-info");
			contextInfoLengths.Purpose = ContextPurpose.Transfer;
			contextInfoLengths.SetMetaData("length_type", "chars");
			contextInfoLengths.SetMetaData("length_max_value", maxValue.ToString(CultureInfo.InvariantCulture));
			return contextInfoLengths;
		}
	}
}
