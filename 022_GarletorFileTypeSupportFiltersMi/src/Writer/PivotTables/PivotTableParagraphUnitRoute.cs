/*
 * Builds the writer-side pivot table records from paragraph units before the pivot parts are
 * written. Units without PivotTableDefinitionFile metadata are ignored. A unit without an alt-text
 * type creates a PivotTable from its context metadata and adds it to PivotTableWriterContext. An
 * alt-text unit looks up that table by definition path and stores its text as title or
 * description, so the table unit must come first or the alt text is dropped.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.AlternativeText;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.PivotTables;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables
{
	internal class PivotTableParagraphUnitRoute : IRoute<ParagraphUnitFound>
	{
		private readonly PivotTableWriterContext _pivotTableWriterContext;
		private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;

		public PivotTableParagraphUnitRoute(
			PivotTableWriterContext pivotTableWriterContext,
			ParagraphUnitTextExtractor paragraphUnitTextExtractor)
		{
			_pivotTableWriterContext = pivotTableWriterContext;
			_paragraphUnitTextExtractor = paragraphUnitTextExtractor;
		}

		public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
		{
			return true;
		}

		public void Handle(ParagraphUnitFound paragraphUnitFound)
		{
			var definitionFile =
				paragraphUnitFound.GetMetadata("PivotTableDefinitionFile");

			if (String.IsNullOrEmpty(definitionFile))
			{
				return;
			}

			var paragraphUnit = paragraphUnitFound.ParagraphUnit;

			var altTextType =
				paragraphUnit.GetDefaultContextMetadata(
					AlternativeTextConstants.AltTextTypeMetaKey);

			if (String.IsNullOrEmpty(altTextType))
			{
				HandlePivotTableParagraphUnit(paragraphUnit, definitionFile);
				return;
			}

			HandleAltTextParagraphUnit(paragraphUnit, altTextType, definitionFile);
		}

		private void HandlePivotTableParagraphUnit(Framework.BilingualApi.IParagraphUnit paragraphUnit, string pivotTableDefinitionFile)
		{
			// Paths, name and sheet id are copied as plain strings from the default context
			// metadata, without any validation.
			var pivotTable = new PivotTable
			{
				TableDefinitionFileRelativePath = pivotTableDefinitionFile,
				SheetRelativePath = paragraphUnit.GetDefaultContextMetadata(
					"WorksheetFile")
			};
			pivotTable.PivotCache.PivotCacheDefinitionFileRelativePath =
				paragraphUnit.GetDefaultContextMetadata(
					"PivotCacheDefinitionFile");
			pivotTable.Name = paragraphUnit.GetDefaultContextMetadata("PivotTableName");
			pivotTable.SheetId = paragraphUnit.GetDefaultContextMetadata("SheetId");
			CheckPivotTableSource(paragraphUnit, pivotTable);

			_pivotTableWriterContext.Add(pivotTable);
		}

		private static void CheckPivotTableSource(Framework.BilingualApi.IParagraphUnit paragraphUnit, PivotTable pivotTable)
		{

			var hasExternalSource = paragraphUnit.GetDefaultContextMetadata("HasExternalSource");
			// Boolean.TryParse accepts "True" or "false" in any case; a missing or unparseable
			// value leaves the cache's default source type unchanged.
			if (Boolean.TryParse(hasExternalSource, out var isExternalSource))
			{
				pivotTable.PivotCache.Source.SourceType =
					isExternalSource ? PivotCacheSourceTypes.External : PivotCacheSourceTypes.Worksheet;
			}
		}

		private void HandleAltTextParagraphUnit(Framework.BilingualApi.IParagraphUnit paragraphUnit, string altTextType, string pivotTableDefinitionFile)
		{
			// A null result means no table was registered for this definition file, so the alt
			// text is discarded.
			var pivotTable = _pivotTableWriterContext.GetPivotTableByRelativeDefinitionPath(pivotTableDefinitionFile);

			if (pivotTable == null)
			{
				return;
			}

			// The text is backward converted for attribute use because
			// PivotTableDefinitionExtensionRoute writes it into the altText and altTextSummary
			// attributes.
			var altText = _paragraphUnitTextExtractor
				.ExtractBackwardConvertedTextInAttributeFromActiveParagraph(paragraphUnit);

			// Any other alt-text type value matches no case and leaves the table unchanged.
			switch (altTextType)
			{
				case AlternativeTextConstants.AltTextTitleTypeMetaValue:
					pivotTable.AlternativeTextTitle = altText;
					break;
				case AlternativeTextConstants.AltTextDescriptionTypeMetaValue:
					pivotTable.AlternativeTextDescription = altText;
					break;
			}
		}
	}
}
