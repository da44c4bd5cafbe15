/*
 * Wraps a file-based translation memory so that every language pair is accepted and served through
 * bidirectional language-direction wrappers. GetLanguageDirection looks only at the inner memory's
 * first language direction. If that direction supports subsegment search, it returns the
 * subsegment wrapper; otherwise it returns the plain file-based one. Read-only and update support
 * come straight from the inner memory.
 */
using System.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
	public class AnyFileBasedTMProvider : AbstractAnyTMTranslationMemory, ITranslationMemory, ISupportPlaceables
	{
		public AnyFileBasedTMProvider(FileBasedTranslationMemory tp)
			: base(tp)
		{

		}

		public new FileBasedTranslationMemory InnerProvider
		{
			// Hides the base property with the concrete type; the cast holds because the only
			// constructor accepts a FileBasedTranslationMemory.
			get { return (FileBasedTranslationMemory)base.InnerProvider; }
		}

		public override bool SupportsLanguageDirection(LanguagePair languageDirection)
		{
			// Accepts any pair, whatever languages the inner memory itself holds.
			return true;
		}

		public override ITranslationProviderLanguageDirection GetLanguageDirection(LanguagePair languageDirection)
		{
			var sourceCul = languageDirection.SourceCulture;
			var targetCul = languageDirection.TargetCulture;

			// Only element 0 of the inner language directions decides which wrapper type is
			// returned.
			if (InnerProvider.LanguageDirections[0] as ISubsegmentTranslationMemoryLanguageDirection != null)
			{
				return new BidiSubsegmentLanguageDirection(this, sourceCul, targetCul);
			}
			return new BidiFilebasedTranslationMemoryLanguageDirection(this, sourceCul, targetCul);
		}

		public override bool IsReadOnly
		{
			get { return InnerProvider.IsReadOnly; }
		}

		public override bool SupportsUpdate
		{
			get { return InnerProvider.SupportsUpdate; }
		}


		#region ITranslationMemory Members

		ITranslationMemoryLanguageDirection ITranslationMemory.GetLanguageDirection(LanguagePair languageDirection)
		{
			// The cast succeeds only if the returned wrapper implements
			// ITranslationMemoryLanguageDirection; otherwise an InvalidCastException is thrown.
			return (ITranslationMemoryLanguageDirection) GetLanguageDirection(languageDirection);
		}

		#endregion
	}
}
