/*
 * Fits TableColumnReferencesUpdater into the formula-part updater interface. It passes the formula
 * and every translated table column from TableWriterContext to that updater, and reports a change
 * when the returned text differs.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables;
using TableWriterContext = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables.TableWriterContext;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Formulas
{
	internal class TableFormulaUpdater : IFormulaPartUpdater
	{
		private readonly TableWriterContext _tableWriterContext;
		private readonly TableColumnReferencesUpdater _tableColumnReferencesUpdater;

		public TableFormulaUpdater(TableWriterContext tableWriterContext, TableColumnReferencesUpdater tableColumnReferencesUpdater)
		{
			_tableWriterContext = tableWriterContext;
			_tableColumnReferencesUpdater = tableColumnReferencesUpdater;
		}

		public bool TryUpdate(string formula, out string updatedFormula)
		{
			var translatedColumns = _tableWriterContext.GetAllTranslatedColumns();
			updatedFormula = _tableColumnReferencesUpdater.UpdateColumnReferencesInFormula(
				formula,
				translatedColumns);

			// The strings are compared by value, so a rewrite that yields identical text counts as
			// no update.
			return formula != updatedFormula;
		}
	}
}
