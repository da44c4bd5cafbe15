using Garletor.Core.Globalization;

namespace Garletor.Terminology.TerminologyProvider.Core
{
	/// <summary>
	/// Represents a language in a termbase.
	/// </summary>
	public interface ILanguage
	{
		/// <summary>
		/// The name of the language.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// The culture code of the language.
		/// </summary>
		CultureCode Locale { get; }
	}
}
