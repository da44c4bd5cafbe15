/*
 * Handles mergeCell start or empty tags of a sheet: the ref attribute is parsed as a CellRange and
 * added to the ExcelParserContext, where the merged ranges of the sheet collect.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.MergeCells
{
	/// <summary>
	/// Keeps each merged range (mergeCell ref="A1:B2") of the sheet being read.
	/// </summary>
	internal class MergeCellRoute : IRoute<Entity>
	{
		private readonly ExcelParserContext _excelParserContext;

		public MergeCellRoute(ExcelParserContext excelParserContext)
		{
			_excelParserContext = excelParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			// End tags are not matched, so each mergeCell is taken once.
			return entity.LocalNameIs(MergeCellsConstants.MergeCell) && entity.IsStartOrEmptyTag();
		}

		public void Handle(Entity entity)
		{
			// A ref that CellRange.TryParse rejects adds nothing and raises no error.
			if (CellRange.TryParse(entity.GetAttributeValue("ref"), out var mergedRange))
			{
				_excelParserContext.AddMergedRange(mergedRange);
			}
		}
	}
}
