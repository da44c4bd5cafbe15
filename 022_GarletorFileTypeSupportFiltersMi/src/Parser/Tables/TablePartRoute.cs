/*
 * Follows each tablePart reference in a worksheet to its table part and parses that part. It
 * resolves the r:id against the current sheet's relationships. It then stores the table file's
 * path relative to the sheet in the shared TableParserContext and runs TableParser on the full
 * target path. TableRoute copies the stored relative path into each Table it builds, so the store
 * must happen before Parse. Tags without an id are skipped.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables
{
	internal class TablePartRoute : IRoute<Entity>
	{
		/// <summary>
		/// Qualified name including the prefix, unlike the local-name lookup used for slicer cache
		/// ids.
		/// </summary>
		private const string RelationIdAttribute = "r:id";

		private readonly ExcelParserContext _excelParserContext;
		private readonly WorksheetRelationshipsContext _worksheetRelationshipsContext;
		private readonly TableParserContext _tableParserContext;
		private readonly TableParser _tableParser;

		public TablePartRoute(
			ExcelParserContext excelParserContext,
			WorksheetRelationshipsContext worksheetRelationshipsContext,
			TableParserContext tableParserContext,
			TableParser tableParser)
		{
			_excelParserContext = excelParserContext;
			_worksheetRelationshipsContext = worksheetRelationshipsContext;
			_tableParserContext = tableParserContext;
			_tableParser = tableParser;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("tablePart")
				|| entity.IsEndTag())
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// A tag with no id or an empty one is skipped, because it has no relationship to
			// resolve.
			var relId = entity.GetAttributeValue(RelationIdAttribute);
			if (string.IsNullOrEmpty(relId))
			{
				return;
			}

			var tableRelationship = GetTableRelationship(relId);

			// Stores the path before parsing so the tables created from this file carry the right
			// TableFileRelativePath.
			StoreTableFileRelativePath(tableRelationship);

			var tableFilePath = tableRelationship.FullTargetPath;

			_tableParser.Parse(tableFilePath);
		}

		private Relationship GetTableRelationship(string relId)
		{
			// Relationships are kept per sheet, so the id is looked up under the sheet being
			// parsed; the same id may mean another file on another sheet.
			var sheetId = _excelParserContext.CurrentSheet.Reference.SheetId;
			return _worksheetRelationshipsContext.GetRelationship(sheetId, relId);
		}

		private void StoreTableFileRelativePath(Relationship relationship)
		{
			// Derives the table file's path relative to the worksheet from the sheet's archive
			// path and the relationship target.
			_tableParserContext.TableFileRelativePathToWorksheet = Common.Archive.ArchivePaths.RelativePathToRelatedFile(
				_excelParserContext.CurrentSheet.Reference.RelativePath,
				relationship.Target);
		}
	}
}
