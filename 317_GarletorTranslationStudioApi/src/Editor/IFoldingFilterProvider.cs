using Garletor.DesktopEditor.EditorApi;
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Encapsulates a searchable field on the Filter menu in MideLix.
	/// </summary>
	/// <remarks>
	/// MideLix implements an <see cref="IFoldingFilterProvider"/> that searches the translation grid and provides a search box
	/// and Filter drop-down on the View ribbon menu.
	/// </remarks>
	public interface IFoldingFilterProvider
	{
		/// <summary>
		/// Occurs when the selected filter changes.
		/// </summary>
		event EventHandler SelectedFilterChanged;

		/// <summary>
		/// Occurs when the regular expression changes.
		/// </summary>
		event EventHandler RegularExpressionChanged;

		/// <summary>
		/// Occurs when the regular expression filter type changes.
		/// </summary>
		event EventHandler RegexFilterTypeChanged;

		/// <summary>
		/// Gets the default folding filter bundled with MideLix, which implements a Filter function 
        /// related to the contents of the text in the MideLix editor.
		/// </summary>
		IFoldingFilter DefaultFilter { get; }

		/// <summary>
		/// Gets or sets the selected filter.
		/// </summary>
		IFoldingFilter SelectedFilter { get; set; }

		/// <summary>
		/// Gets or sets the regular expression to define a custom search.
		/// </summary>
		string RegularExpression { get; set; }

		/// <summary>
		/// Gets or sets the predefined <see cref="RegexFilterType"/>, which is used to operate the search logic.
		/// </summary>
		RegexFilterType RegexFilterType { get; set; }

		/// <summary>
		/// Gets or sets whether the filter criteria is case-sensitive. Set this to true to compare the value of the
		/// <see cref="RegularExpression"/> property using case-sensitive comparison.
		/// </summary>
		bool CaseSensitive { get; set; }

		/// <summary>
		/// Performs a custom search in the loaded document based on the value of the <see cref="SelectedFilter"/> and other defined properties.
		/// </summary>
		void ApplyCurrentFilter();

		/// <summary>
		/// Validates a given regular expression.
		/// </summary>
		/// <param name="regexp">The regular expression to evaluate.</param>
		/// <returns>true if the string is a valid regular expression; otherwise returns false.</returns>
		bool ValidateRegularExpression(string regexp);

		/// <summary>
		/// Obtains a collection of filters that are visible from user interface.
		/// </summary>
		/// <returns>A collection of <see cref="IFoldingFilterDropDownElement"/>'s that can be set to the SelectedFilter property.</returns>
		IEnumerable<IFoldingFilterDropDownElement> GetVisibleFilters();

		/// <summary>
		/// Returns a collection of filter expressions available to the user as auto complete options in the 
		/// Filter text field in MideLix.
		/// </summary>
		IFilterSearchHistoryAutoCompleteCollection FilterSearchHistory { get; }
	}
}
