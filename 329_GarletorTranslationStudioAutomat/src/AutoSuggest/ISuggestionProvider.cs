using System.Collections.Generic;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.AutoSuggest
{

    /// <summary>
    /// Exposes the mechanisms to get autocomplete suggestions based on an <see cref="AbstractEditingContext"/>.
    /// </summary>
    interface ISuggestionProvider
    {
        /// <summary>
        /// Gets the suggestions based on the given editing context.
        /// </summary>
        /// <param name="context">The editing context.</param>
        /// <returns>An enumeration of <see cref="AbstractAutoSuggestResult"/> objects.</returns>
        IEnumerable<AbstractAutoSuggestResult> GetSuggestions(AbstractEditingContext context);
    }
}
