using Garletor.LanguagePlatform.Lingua;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
	/// <summary>
	/// A translation memory with what working on it takes: its setup (fields included) and the
	/// language tools of its source and target language.
	/// </summary>
	internal class AnnotatedTranslationMemory
	{
		public AnnotatedTranslationMemory(TranslationMemorySetup tm, Storage.TranslationMemory storageTm, LanguageTools sourceTools, LanguageTools targetTools)
		{
			Tm = tm;
			StorageTm = storageTm;
			SourceTools = sourceTools;
			TargetTools = targetTools;
		}

		public TranslationMemorySetup Tm { get; }

		public Storage.TranslationMemory StorageTm { get; }

		public LanguageTools SourceTools { get; }

		public LanguageTools TargetTools { get; }

		public FieldDefinitions Fields => Tm.FieldDeclarations;

		/// <summary>
		/// The hash of what the memory's tokenizing depends on, in both languages.
		/// </summary>
		public long TokenizationSignatureHash => SourceTools.TokenizationSignatureHash ^ (TargetTools.TokenizationSignatureHash * 31);
	}
}
