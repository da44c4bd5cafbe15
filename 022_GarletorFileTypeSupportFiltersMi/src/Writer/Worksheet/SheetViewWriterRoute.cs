/*
 * Rewrites each opening or empty sheetView tag so its rightToLeft flag follows the direction of
 * the target language, then writes the tag through the worksheet writer. For a right-to-left
 * culture, the attribute is set to "1", or added if it is missing. For any other culture, a
 * rightToLeft="1" is removed. The entity is marked handled in the dispatch context before the tag
 * is written, and the tag is written in the SpreadsheetML namespace.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet
{
	/// <summary>
	/// Resolves sheetViews. Since the readingDirection attribute is not applicaple in excel
	/// the sheetView rightToLeft attribute needs to be changed to get the RTL experience
	/// </summary>
	internal class SheetViewWriterRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly WorksheetWriterContext _worksheetWriterContext;
		private readonly ExcelWriterContext _excelWriterContext;

		public SheetViewWriterRoute(DispatchContext dispatchContext,
			WorksheetWriterContext worksheetWriterContext,
			ExcelWriterContext excelWriterContext)
		{
			_dispatchContext = dispatchContext;
			_worksheetWriterContext = worksheetWriterContext;
			_excelWriterContext = excelWriterContext;
		}

		public bool CanHandle(Entity entity)
		{
			return IsSheetView(entity);
		}

		public void Handle(Entity entity)
		{
			// The entity is flagged as handled first, and only then is it adjusted and written by
			// this route.
			_dispatchContext.SetEntityHandled();
			WriteStylesSheetView(entity);
		}

		private void WriteStylesSheetView(Entity entity)
		{
			// Exactly one branch runs, because the LTR check is the plain negation of the RTL
			// check.
			if (IsTargetLanguageRtl())
			{
				AddAttributeRightToLeft(entity);
			}
			else if (IsTargetLanguageLtr())
			{
				RemoveAttributeRightToLeft(entity);
			}

			WriteSheetViewTag(entity);
		}

		private void RemoveAttributeRightToLeft(Entity entity)
		{
			// Only a value of "1" is removed, so an existing rightToLeft with any other value
			// stays on the tag unchanged.
			if (HasRightToLeftTrueValue(entity))
			{
				entity.RemoveAttribute("rightToLeft");
			}
		}

		private static bool HasRightToLeftTrueValue(Entity entity)
		{
			return entity.Attributes.FirstOrDefault(cell => cell.Name == "rightToLeft").Value == "1";
		}

		private void AddAttributeRightToLeft(Entity entity)
		{
			// An existing attribute is overwritten rather than added again, so the tag never
			// carries rightToLeft twice.
			if (HasRightToLeftAttribute(entity))
			{
				entity.SetAttribute("rightToLeft", "1");
			}
			else
			{
				entity.AddAttribute("rightToLeft", "1");
			}
		}

		private bool HasRightToLeftAttribute(Entity entity)
		{
			return entity.Attributes.Exists(a => a.Name == "rightToLeft");
		}

		private bool IsTargetLanguageRtl()
		{
			// The direction comes from .NET culture data: for an Arabic or Hebrew culture
			// IsRightToLeft is true, and for English it is false.
			return _excelWriterContext.TargetLanguage.CultureInfo.TextInfo.IsRightToLeft;
		}

		private bool IsTargetLanguageLtr()
		{
			return !IsTargetLanguageRtl();
		}

		private static bool IsSheetView(Entity entity)
		{
			return entity.LocalNameIs("sheetView") && (entity.IsStartTag() || entity.IsEmptyTag());
		}

		private void WriteSheetViewTag(Entity entity)
		{
			var worksheetWriter = _worksheetWriterContext.WorksheetWriter;
			worksheetWriter.WriteEntity(entity, worksheetWriter.GetSpreadsheetMLNamespace());
		}
	}
}
