using System;
using System.Runtime.Serialization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// What a translation memory is: its name, language direction, fields, fuzzy indexes and
	/// what its tokenizer recognizes.
	/// </summary>
	[DataContract]
	public class TranslationMemorySetup
	{
		/// <summary>
		/// The longest user name a unit's system fields keep.
		/// </summary>
		public const int MaximumUserNameLength = 255;

		/// <summary>
		/// The longest name a translation memory may have.
		/// </summary>
		public const int MaximumNameLength = 128;

		public TranslationMemorySetup()
		{
			FieldDeclarations = new FieldDefinitions();
			FuzzyIndexes = FuzzyIndexes.SourceWordBased | FuzzyIndexes.SourceCharacterBased | FuzzyIndexes.TargetWordBased | FuzzyIndexes.TargetCharacterBased;
			Recognizers = BuiltinRecognizers.RecognizeAll;
			TokenizerFlags = TokenizerFlags.DefaultFlags;
			WordCountFlags = WordCountFlags.DefaultFlags;
			TextContextMatchType = TextContextMatchType.PrecedingSourceAndTarget;
			CanReverseLanguageDirection = true;
			CreationDate = DateTime.UtcNow;
		}

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string Description { get; set; }

		[DataMember]
		public string Copyright { get; set; }

		[DataMember]
		public LanguagePair LanguageDirection { get; set; }

		/// <summary>
		/// The memory's id in its storage; set by the storage when it is created.
		/// </summary>
		[DataMember]
		public PersistentObjectToken ResourceId { get; set; }

		[DataMember]
		public FieldDefinitions FieldDeclarations { get; set; }

		[DataMember]
		public FuzzyIndexes FuzzyIndexes { get; set; }

		[DataMember]
		public BuiltinRecognizers Recognizers { get; set; }

		[DataMember]
		public TokenizerFlags TokenizerFlags { get; set; }

		[DataMember]
		public WordCountFlags WordCountFlags { get; set; }

		[DataMember]
		public TextContextMatchType TextContextMatchType { get; set; }

		[DataMember]
		public bool IdContextMatch { get; set; }

		[DataMember]
		public bool CanReverseLanguageDirection { get; set; }

		[DataMember]
		public bool IsReadOnly { get; set; }

		[DataMember]
		public DateTime CreationDate { get; set; }

		[DataMember]
		public string CreationUser { get; set; }

		[DataMember]
		public DateTime? ExpirationDate { get; set; }

		[DataMember]
		public int TuCount { get; set; }

		/// <summary>When the memory's fuzzy index statistics were last recomputed; null if never.</summary>
		[DataMember]
		public DateTime? LastRecomputeDate { get; set; }

		/// <summary>How many units the memory had when its fuzzy index statistics were last recomputed.</summary>
		[DataMember]
		public int? LastRecomputeSize { get; set; }
	}
}
