using System;
using System.Collections.ObjectModel;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A translation memory: a translation provider that keeps translation units, with its fields,
	/// language resources and language directions.
	/// </summary>
	public interface ITranslationMemory : ITranslationProvider
	{
		new string Name { get; set; }

		string Description { get; set; }

		string Copyright { get; set; }

		DateTime CreationDate { get; }

		string CreationUserName { get; }

		/// <summary>Whether the memory grants the permission, such as "tm.view" or "tm.writetu".</summary>
		bool HasPermission(string permission);

		/// <summary>The fields the memory's units can carry values for.</summary>
		FieldDefinitions FieldDefinitions { get; }

		FuzzyIndexes FuzzyIndexes { get; }

		BuiltinRecognizers Recognizers { get; set; }

		TokenizerFlags TokenizerFlags { get; set; }

		WordCountFlags WordCountFlags { get; set; }

		TextContextMatchType TextContextMatchType { get; }

		/// <summary>The memory's own language resources (abbreviations, variables, …), by language.</summary>
		LanguageResourceBundleCollection LanguageResourceBundles { get; }

		ReadOnlyCollection<ITranslationMemoryLanguageDirection> LanguageDirections { get; }

		/// <summary>The language pairs of the memory's language directions.</summary>
		ReadOnlyCollection<LanguagePair> SupportedLanguageDirections { get; }

		new ITranslationMemoryLanguageDirection GetLanguageDirection(LanguagePair languageDirection);

		/// <summary>
		/// Whether the statistics the fuzzy search weighs its matches by are out of date: never computed for a memory
		/// that has units, or computed when it had a tenth more or fewer units than now.
		/// </summary>
		bool ShouldRecomputeFuzzyIndexStatistics();

		/// <summary>Recomputes the statistics the fuzzy search weighs its matches by.</summary>
		void RecomputeFuzzyIndexStatistics();

		/// <summary>Writes the changed properties, fields and resources back to where the memory is kept.</summary>
		void Save();

		void Delete();
	}
}
