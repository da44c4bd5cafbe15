namespace Garletor.TranslationStudio.Common.TranslationMemory.Upgrade
{
	using Core.Globalization;

	/// <summary>
	/// Defines language data of a TM file.
	/// </summary>
	public interface ILegacyLanguageDirectionData
	{
		/// <summary>
		/// The source culture.
		/// </summary>
		CultureCode SourceLanguage { get; }

		/// <summary>
		/// The target culture.
		/// </summary>
		CultureCode TargetLanguage { get; }

		/// <summary>
		/// The Count of Translation Units for this Language Pair.
		/// </summary>
		int TranslationUnitCount { get; }
	}
}
