using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Common.TranslationMemory.Upgrade
{
	/// <summary>
	/// How a translation memory is to be created: its name, descriptions, language direction, indexes, recognizers,
	/// word breaking and counting, fine-grained alignment and fields.
	/// </summary>
	public interface ITranslationMemorySetupOptions
	{
		string Name { get; set; }

		string Description { get; set; }

		string Copyright { get; set; }

		LanguagePair LanguageDirection { get; set; }

		FuzzyIndexes FuzzyIndexes { get; set; }

		BuiltinRecognizers Recognizers { get; set; }

		TokenizerFlags TokenizerFlags { get; set; }

		WordCountFlags WordCountFlags { get; set; }

		FGASupport FGASupport { get; set; }

		FieldDefinitions Fields { get; }
	}
}
