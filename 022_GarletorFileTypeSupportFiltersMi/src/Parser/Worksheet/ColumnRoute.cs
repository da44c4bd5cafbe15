/*
 * Records the hidden column ranges of the sheet being read. For each col start or empty tag whose
 * hidden attribute is set, it parses min and max and passes a hidden ColumnDefinition to
 * CurrentSheet.MarkHiddenColumn. Columns that are not hidden are not stored.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Worksheet;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
	/// <summary>
	/// Keeps the hidden columns of the sheet being read (a col element spans the columns from its
	/// min to its max).
	/// </summary>
	internal class ColumnRoute : IRoute<Entity>
	{
		private readonly ExcelParserContext _excelParserContext;

		public ColumnRoute(ExcelParserContext excelParserContext)
		{
			_excelParserContext = excelParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.LocalNameIs(WorksheetConstants.Column) && entity.IsStartOrEmptyTag();
		}

		public void Handle(Entity entity)
		{
			if (!IsTrue(entity.GetAttributeValue(WorksheetConstants.HiddenAttribute)))
			{
				return;
			}

			// Both bounds must parse as invariant-culture integers. If either one fails to parse,
			// the element is skipped and its columns stay visible. Example: min="3" max="5" marks
			// columns 3 to 5 as hidden.
			if (!int.TryParse(entity.GetAttributeValue("min"), NumberStyles.Integer, CultureInfo.InvariantCulture, out var min) ||
			    !int.TryParse(entity.GetAttributeValue("max"), NumberStyles.Integer, CultureInfo.InvariantCulture, out var max))
			{
				return;
			}

			_excelParserContext.CurrentSheet.MarkHiddenColumn(new ColumnDefinition(new ColumnReference(min), new ColumnReference(max), true));
		}

		private static bool IsTrue(string value)
		{
			// Only the exact strings "1" and "true" count as set. "0", "false" and "TRUE" all
			// leave the columns visible.
			return value == "1" || value == "true";
		}
	}
}
