using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Plugins.AnyTM.Interfaces;

namespace Garletor.TranslationStudio.Plugins.AnyTM.ServerBased
{
	/// <summary>
	/// This wraps a server memory so that it can answer for any language direction, with the
	/// wrapper settings deciding which inner directions are searched.
	/// </summary>
	public class AnyServerBasedTMProvider: AbstractAnyTMTranslationMemory, IAnyServerBasedTMProvider, ICompoundTranslationProvider
	{
		public AnyServerBasedTMProviderSettings Settings { get; set; }

		public bool ExcludeExactLanguage { get; set; }

		public AnyServerBasedTMProvider(ITranslationMemory tm, AnyServerBasedTMProviderSettings settings)
			: base(tm)
		{
			this.Settings = settings;
		}

		/// <summary>
		/// Every request gets a compound direction, which applies the settings instead of requiring
		/// an exact language match.
		/// </summary>
		public override ITranslationProviderLanguageDirection GetLanguageDirection(LanguagePair languageDirection)
		{
			return new CompoundLanguageDirection(this, languageDirection);
		}

		/// <summary>
		/// The runtime is allowed to call this function before calling GetLanguageDirection. If 
		/// this method returns false the plugin doesn't support the language direction in question or 
		/// the service is unavailable.
		/// </summary>
		/// <param name="languageDirection"></param>
		/// <returns></returns>
		public override bool SupportsLanguageDirection(LanguagePair languageDirection)
		{
			// This is always true, because language matching is deferred to the compound direction
			// under the wrapper settings.
			return true;
		}

		public override bool IsReadOnly => InnerProvider.IsReadOnly;

        public override bool SupportsUpdate => InnerProvider.SupportsUpdate;

        public override void LoadState(string translationProviderState)
		{
			Settings = AnyServerBasedTMProviderSettings.Deserialize(translationProviderState);
		}

		public override string SerializeState()
		{
			return Settings.Serialize();
		}

		/// <summary>
		/// The explicit interface member relies on the compound direction also implementing
		/// ITranslationMemoryLanguageDirection; otherwise the cast throws.
		/// </summary>
		ITranslationMemoryLanguageDirection ITranslationMemory.GetLanguageDirection(LanguagePair languageDirection)
		{
			return (ITranslationMemoryLanguageDirection)GetLanguageDirection(languageDirection);
		}
	}
}
