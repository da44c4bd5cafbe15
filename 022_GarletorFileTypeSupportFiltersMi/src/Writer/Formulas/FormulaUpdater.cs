/*
 * Runs each registered part updater over a formula in list order. Every updater receives the
 * previous updater's output.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Formulas
{
	internal class FormulaUpdater
	{
		private readonly List<IFormulaPartUpdater> _formulaPartUpdaters;

		public FormulaUpdater(List<IFormulaPartUpdater> formulaPartUpdaters)
		{
			_formulaPartUpdaters = formulaPartUpdaters;
		}

		public bool TryUpdateFormula(string formula, out string updatedFormula)
		{
			var isUpdated = false;
			var nextUpdatedFormula = formula;
			foreach (var formulaPartUpdater in _formulaPartUpdaters)
			{
				// The |= operator makes every updater run even after one has reported a change.
				// The result is true if any of them changed the formula.
				isUpdated |= formulaPartUpdater.TryUpdate(nextUpdatedFormula, out nextUpdatedFormula);
			}

			updatedFormula = nextUpdatedFormula;
			return isUpdated;
		}
	}
}
