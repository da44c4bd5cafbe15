using Garletor.Core.Globalization;

namespace Garletor.TranslationResourcesApi.TB
{
	/// <summary>
	/// Represents a language for a term.
	/// </summary>
	public interface ILanguage
	{
		/// <summary>
		/// The dot-net code for this language.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// The dot-net CultureInfo for this language.
		/// </summary>
		CultureCode Locale { get; }
	}
}
