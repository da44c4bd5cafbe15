using System;
using System.Collections.Generic;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;

/// <summary>
/// Provider for suggestion data.
/// </summary>
public interface ISuggestionDataProvider: IDisposable
{
		/// <summary>
		/// Indicate whether provider is enabled or not.
		/// </summary>
		/// <value><c>true</c> if enabled, otherwise <c>false</c>.</value>
		bool IsEnabled { get; }

		/// <summary>
		/// Returns all suggestion data at a given location defined in context.
		/// </summary>
		/// <param name="context">Editing context that defines a location in which suggestion data are searched.</param>
		/// <returns>List of objects of <see cref="SuggestionData"/> type.</returns>
		List<SuggestionData> GetSuggestionData(EditingContext context);

		/// <summary>
		/// Called before auto suggest data are going to be used.
		/// </summary>
		void CalculateSuggestionData(ISideBySideDocumentEditingView view);
}
