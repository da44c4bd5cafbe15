using System;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Represents a character string used for data binding by the filter search edit control.
	/// </summary>
	/// <remarks>
	/// A filter search edit control, such as the file search box that MideLix provides, is an editor feature that contributes to the Auto-complete
	/// dictionary.
	/// </remarks>
	/// <seealso cref="IFoldingFilterProvider.FilterSearchHistory"/>
	public interface IFilterSearchHistoryAutoCompleteCollection
	{
		/// <summary>
		/// Adds a single string to the auto-complete list.
		/// </summary>
		/// <param name="text">The string to add to the auto-completion list.</param>
		void Add(string text);

		/// <summary>
		/// Occurs when the auto-complete list is updated.
		/// </summary>
		event EventHandler DataUpdated;
	}
}
