using System.Globalization;

namespace Garletor.TranslationStudio.AutoCorrect.Api
{
	/// <summary>
	/// Engine entry point; callers should check SupportsLanguage before asking for a language
	/// provider.
	/// </summary>
	public interface IAutoCorrectProvider
	{
		// name of the AutoCorrect engine to use
		string Name { get; }
		/// <summary>
		/// Identifier, unlike Name, which is the display text.
		/// </summary>
		string Id { get; }

		// Return true if the engine supports the given language
		bool SupportsLanguage(CultureInfo language);

		// Language provider
		// Allow the creation of an AutoCorrect provider for a given language
		ILanguageAutoCorrectProvider GetLanguageAutoCorrectProvider(CultureInfo language);
	}
}
