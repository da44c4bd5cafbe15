using Garletor.Core.Globalization;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Garletor.MultiTerm.Desktop.Common
{
	public partial class FlagDrawFilter
	{
		/// <summary>
		/// The language of the grid cell being drawn; null for an element outside a cell or a cell
		/// whose value is not a language.
		/// </summary>
		private Language GetLanguage(UIElementDrawParams drawParams)
		{
			var cell = drawParams.Element?.GetContext(typeof(UltraGridCell)) as UltraGridCell;
			return cell?.Value as Language;
		}
	}
}
