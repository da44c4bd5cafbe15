/*
 * Holds shared in-memory caches for languages, language aliases, per-product supported languages,
 * unit definitions and metadata, number metadata and language metadata. It also keeps flags for
 * which full retrievals have finished and lock objects for the language and language-metadata
 * caches; callers read and fill the fields directly.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Garletor.Core.Globalization.Async;


namespace Garletor.Core.Globalization.CultureMetadataManager
{
	internal class CultureDataCaches
	{
		internal readonly LanguageCodeDictionary<LanguageBase> Languages = new LanguageCodeDictionary<LanguageBase>();
		internal readonly LanguageCodeDictionary<string> LanguageCodesByAlias = new LanguageCodeDictionary<string>();
		internal readonly Dictionary<string, LanguageBase[]> SupportedLanguagesByProductId = new Dictionary<string, LanguageBase[]>();

		internal UnitDefinition.UnitDefinition[] UnitDefinitions;
		/// <summary>
		/// Keys compare case-insensitively under the invariant culture, so "EN-us" and "en-US"
		/// reach the same entry.
		/// </summary>
		internal readonly ConcurrentDictionary<string, UnitMetadata.UnitMetadataSet> UnitMetadataSets = new ConcurrentDictionary<string, UnitMetadata.UnitMetadataSet>(StringComparer.InvariantCultureIgnoreCase);
		internal readonly ConcurrentDictionary<string, NumberMetadata.NumberMetadata> MumberMetadatas = new ConcurrentDictionary<string, NumberMetadata.NumberMetadata>(StringComparer.InvariantCultureIgnoreCase);
		internal readonly LanguageCodeDictionary<LanguageMetadata.LanguageMetadata> LanguageMetadatas = new LanguageCodeDictionary<LanguageMetadata.LanguageMetadata>();

		internal bool AllLanguagesRetrieved;
		internal bool AllNeutralLanguagesRetrieved;
		internal bool AllLanguageMetadatasRetrieved;
		internal readonly object LanguagesLocker = new object();
		internal readonly object LanguageMetadatasLocker = new object();
		internal LanguageRegistry.Product[] AllRegisteredProducts;

		/// <summary>
		/// An alias match returns true outright; otherwise a Languages entry must exist and be
		/// non-null, so a cached null reports false.
		/// </summary>
		internal bool LanguageCodeFound(string code)
		{
			if (LanguageCodesByAlias.ContainsKey(code))
			{
				return true;
			}
			LanguageBase language;
			return Languages.TryGetValue(code, out language) && language != null;
		}
	}
}
