// Stand-in for the multi-select combo box library: the service that filters the items the combo box lists by the text
// the user types; only the members that callers use.
using System;

namespace Garletor.MultiSelectComboBox.API
{
	public interface IFilterService
	{
		/// <summary>
		/// Whether an item is listed; null lists every item.
		/// </summary>
		Predicate<object> Filter { get; set; }

		/// <summary>
		/// Sets the filter for the text the user typed.
		/// </summary>
		void SetFilter(string criteria);
	}
}
