/*
 * Reads the workbook's relationships file and registers each sheet part it points to. All
 * relationships are kept on the parser context. Each relationship of worksheet, chartsheet or
 * dialogsheet type, under either namespace family, yields a SheetReference stored in the context
 * and an entry in the persistent conversion properties that maps the relationship id to its
 * relative path. WorkbookPath must be set on the context before LoadWorkbookRelationships runs.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Workbook
{
	internal class WorkbookRelationshipsIdentifier
	{
		public WorkbookRelationshipsIdentifier(ExcelParserContext excelParserContext, Func<IPersistentFileConversionProperties> persistentPropertiesFactory, RelationshipsFileProcessor relationshipsFileProcessor)
		{
			_excelParserContext = excelParserContext;
			_persistentPropertiesFactory = persistentPropertiesFactory;
			_relationshipsFileProcessor = relationshipsFileProcessor;
		}

		public void LoadWorkbookRelationships()
		{
			var relationships = _relationshipsFileProcessor.ExtractRelationshipsForFile(_excelParserContext.WorkbookPath);
			_excelParserContext.WorkbookRelationships = relationships;
			// Filtering by relationship type skips every part that is not a sheet.
			var sheetRelationships = relationships.OfTypes(WorksheetRelationshipTypes.ToArray());
			foreach (var sheetRelationship in sheetRelationships)
			{
				var relativePath = EnsureRelativePath(sheetRelationship.Target);
				var fullPath = sheetRelationship.FullTargetPath;
				// The factory is called once for each sheet rather than once overall.
				_persistentPropertiesFactory().SetRelativeSheetPath(sheetRelationship.Id, relativePath);
				var sheetReference = new SheetReference
				{
					RelationshipId = sheetRelationship.Id,
					RelativePath = relativePath,
					RelationType = sheetRelationship.Type,
					Path = fullPath
				};

				_excelParserContext.Store(sheetReference);
			}
		}

		/// <summary>
		/// Leading slashes are removed in every case, then, if the text starts with "xl/", every
		/// "xl/" in it is deleted. "/xl/worksheets/sheet1.xml" becomes "worksheets/sheet1.xml",
		/// "xl/a/xl/b.xml" becomes "a/b.xml", and "worksheets/sheet1.xml" is returned unchanged.
		/// </summary>
		internal static string EnsureRelativePath(string relationTargetValue)
		{
			if (Path.IsPathRooted(relationTargetValue))
			{
				relationTargetValue = relationTargetValue.TrimStart('/');
			}

			relationTargetValue = relationTargetValue.TrimStart('/');

			if (relationTargetValue.StartsWith("xl/", StringComparison.Ordinal))
			{
				relationTargetValue = relationTargetValue.Replace("xl/", string.Empty);
			}

			return relationTargetValue;
		}

		/// <summary>
		/// Transitional and strict namespace forms of the three sheet relationship types.
		/// </summary>
		private static readonly IReadOnlyCollection<string> WorksheetRelationshipTypes = new[]
		{
			"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet",
			"http://purl.oclc.org/ooxml/officeDocument/relationships/worksheet",
			"http://schemas.openxmlformats.org/officeDocument/2006/relationships/chartsheet",
			"http://purl.oclc.org/ooxml/officeDocument/relationships/chartsheet",
			"http://schemas.openxmlformats.org/officeDocument/2006/relationships/dialogsheet",
			"http://purl.oclc.org/ooxml/officeDocument/relationships/dialogsheet"
		};
		private readonly Func<IPersistentFileConversionProperties> _persistentPropertiesFactory;
		private readonly ExcelParserContext _excelParserContext;
		private readonly RelationshipsFileProcessor _relationshipsFileProcessor;
	}
}
