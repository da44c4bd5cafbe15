using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Common.TranslationMemory.Upgrade
{
	/// <summary>
	/// The options of a translation memory to create; a new memory's defaults are the program's: word-based fuzzy
	/// indexes, every recognizer, the default word breaking and counting and no fine-grained alignment.
	/// </summary>
	public class TranslationMemorySetupOptions : ITranslationMemorySetupOptions
	{
		public string Name { get; set; }

		public string Description { get; set; }

		public string Copyright { get; set; }

		public LanguagePair LanguageDirection { get; set; }

		public FuzzyIndexes FuzzyIndexes { get; set; } = FuzzyIndexes.SourceWordBased | FuzzyIndexes.TargetWordBased;

		public BuiltinRecognizers Recognizers { get; set; } = BuiltinRecognizers.RecognizeAll;

		public TokenizerFlags TokenizerFlags { get; set; } = TokenizerFlags.DefaultFlags;

		public WordCountFlags WordCountFlags { get; set; } = WordCountFlags.DefaultFlags;

		public FGASupport FGASupport { get; set; } = FGASupport.Off;

		public FieldDefinitions Fields { get; } = new FieldDefinitions();
	}
}
