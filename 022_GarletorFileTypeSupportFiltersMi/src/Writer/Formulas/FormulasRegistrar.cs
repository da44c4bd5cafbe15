/*
 * Registers FormulaUpdater with the sheet-name updater placed ahead of the table updater, which
 * sets the order of rewrites. It also registers TableFormulaUpdater with its context and
 * column-reference updater.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using TableWriterContext = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables.TableWriterContext;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Formulas
{
	internal static class FormulasRegistrar
	{
		public static void Register(Container container)
		{
			container.Register(c => new FormulaUpdater(
				new List<IFormulaPartUpdater>
				{
					c.Resolve<SheetNameFormulaUpdater>(),
					c.Resolve<TableFormulaUpdater>()
				}));

			container.Register(c => new TableFormulaUpdater(
				c.Resolve<TableWriterContext>(),
				c.Resolve<Tables.TableColumnReferencesUpdater>()));
		}
	}
}
