using System;
using System.Globalization;

namespace Garletor.TranslationStudio.AutoCorrect.Api
{
	/// <summary>
	/// Correction engine bound to one target language, with its own state and settings.
	/// </summary>
	public interface ILanguageAutoCorrectProvider
	{
        CultureInfo TargetLanguage { get; }
        IAutoCorrectProviderConfiguration Configuration { get; }

        /// <summary>
        /// Raised when processor needs to perform a state update.
        /// </summary>
        event EventHandler<IAutoCorrectProviderConfiguration> StateChanged;

        // The provider's core function: takes a text and returns the corrected result
		AutoCorrectResult AutoCorrect(string text, int cursorPosition);

		// Serialization interface
		string SerializeState();
		/// <summary>
		/// Restores state from a string produced by SerializeState.
		/// </summary>
		void LoadState(string providerState);
		/// <summary>
		/// Clears state and returns the resulting serialized state.
		/// </summary>
		string ResetState();

        /// <summary>
        /// Load and save persist Configuration for TargetLanguage.
        /// </summary>
        void LoadConfiguration();
        void SaveConfiguration();
    }
}
