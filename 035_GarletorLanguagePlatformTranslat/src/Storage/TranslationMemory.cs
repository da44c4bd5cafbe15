/*
 * Holds a translation memory's stored settings and metadata: identity, name and description,
 * language pair, creation and expiry, fuzzy index, recognizer, tokenizer, word count and fragment
 * alignment options, context matching, and the last statistics recompute.
 */
using System;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// A translation memory as the storage keeps it.
	/// </summary>
	internal class TranslationMemory
	{
		public TranslationMemory()
		{
			// A newly constructed memory starts at data version 1.
			DataVersion = 1;
		}

		public int Id { get; set; }

		public Guid Guid { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public string Copyright { get; set; }

		public LanguagePair LanguageDirection { get; set; }

		public DateTime CreationDate { get; set; }

		public string CreationUser { get; set; }

		public DateTime? ExpirationDate { get; set; }

		public FuzzyIndexes FuzzyIndexes { get; set; }

		public BuiltinRecognizers Recognizers { get; set; }

		public TokenizerFlags TokenizerFlags { get; set; }

		public WordCountFlags WordCountFlags { get; set; }

		public FGASupport FGASupport { get; set; }

		public int DataVersion { get; set; }

		public TextContextMatchType TextContextMatchType { get; set; }

		public bool IdContextMatch { get; set; }

		public DateTime? LastRecomputeDate { get; set; }

		public int? LastRecomputeSize { get; set; }
	}
}
