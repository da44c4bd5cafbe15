using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces
{
	public interface IFileBasedTmSource
	{
		string FileName { get; }
		string Name { get; }
		/// <summary>
		/// A count of translation units, not the units themselves.
		/// </summary>
		int TranslationUnits { get; }
		string Description { get; }
		string Copyright { get; }
		List<LanguagePair> LanguagePairs { get; }
		List<Garletor.LanguagePlatform.TranslationMemoryApi.FieldDefinition> Fields { get; }
		BuiltinRecognizers Recognizers { get; }
		WordCountFlags WordCountFlags { get; }
	}
}
