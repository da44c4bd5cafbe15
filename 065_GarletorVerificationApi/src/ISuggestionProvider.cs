using System;

namespace Garletor.Verification.Api
{
    /// <summary>
    /// A message control that offers a suggested change, which the messages view applies when asked.
    /// </summary>
    public interface ISuggestionProvider
    {
        /// <summary>
        /// Raised when the suggestion on offer changes (e.g. another one was chosen).
        /// </summary>
        event EventHandler SuggestionChanged;

        bool HasSuggestion();

        /// <summary>
        /// The suggestion on offer, or null.
        /// </summary>
        Suggestion GetSuggestion();
    }
}
