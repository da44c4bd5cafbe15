/*
 * Hands out one LanguageAutoCorrectProvider per requested language, and all of them share the same
 * engine and settings-management instance. Any non-null culture counts as supported.
 */
using System.Globalization;
using Garletor.TranslationStudio.AutoCorrect.Api;
using Garletor.TranslationStudio.AutoCorrect.Configuration;
using Garletor.TranslationStudio.AutoCorrect.SettingsManagement;

namespace Garletor.TranslationStudio.AutoCorrect.Provider
{
	/// <summary>
	/// The studio's own auto-correct engine. Every language is supported: one without stored settings gets the
	/// defaults.
	/// </summary>
	internal class AutoCorrectProvider : IAutoCorrectProvider
	{
		private readonly IAutoCorrectEngine _engine;
		private readonly IAutoCorrectSettingsManagement _settingsManagement = new AutoCorrectSettingsManagement();

		public AutoCorrectProvider(IAutoCorrectEngine engine)
		{
			_engine = engine;
		}

		public string Name => StringResources.AutoCorrect_Title;

		public string Id => "Garletor.TranslationStudio.AutoCorrect";

		public bool SupportsLanguage(CultureInfo language) => language != null;

		public ILanguageAutoCorrectProvider GetLanguageAutoCorrectProvider(CultureInfo language)
		{
			// Builds a fresh provider and configuration manager on every call. The configuration
			// is loaded before returning, so AutoCorrect can run at once.
			var provider = new LanguageAutoCorrectProvider(language, _engine, new ProviderConfigurationManager(language, _settingsManagement));
			provider.LoadConfiguration();
			return provider;
		}
	}
}
