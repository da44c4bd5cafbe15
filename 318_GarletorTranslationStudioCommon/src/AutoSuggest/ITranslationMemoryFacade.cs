using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Common.AutoSuggest
{
	/// <summary>
	/// Encapsulates a translation memory (TM)
	/// </summary>
	public interface ITranslationMemoryFacade
	{
		/// <summary>
		/// Gets the file path of the illustrated translation memory
		/// </summary>
		string TranslationMemoryFilePath { get; }

		/// <summary>
		/// A single language pair. The Available lists below can hold more than one language per
		/// side.
		/// </summary>
		Language SourceLanguage { get; }

		Language TargetLanguage { get; }

		IList<Language> AvailableSourceLanguages { get; }

		IList<Language> AvailableTargetLanguages { get; }

		int TranslationUnitCount { get; }

		/// <summary>
		/// Uses the translation memory API's own FieldDefinitionCollection type directly.
		/// </summary>
		FieldDefinitionCollection Fields { get; }
	}
}
