using System.Globalization;
using Garletor.Core.Settings;
using Garletor.TranslationStudio.AutoCorrect.Api;

namespace Garletor.TranslationStudio.Editor.AutoCorrect
{
	/// <summary>
	/// The auto-correct settings page: the auto-correct provider's options for a target language (the user interface's
	/// language at first), which the provider keeps itself on save.
	/// </summary>
	internal class AutoCorrectSettingsPage : AbstractSettingsPage
	{
		private readonly IAutoCorrectProviderFactory _providerFactory;
		private AutoCorrectSettingsPageControl _control;

		public AutoCorrectSettingsPage(IAutoCorrectProviderFactory providerFactory)
		{
			_providerFactory = providerFactory;
		}

		public override object GetControl()
		{
			if (_control == null)
			{
				_control = new AutoCorrectSettingsPageControl(_providerFactory)
				{
					SelectedLanguage = CultureInfo.CurrentUICulture.IsNeutralCulture || CultureInfo.CurrentUICulture.Name.Length == 0
						? new CultureInfo("en-US")
						: CultureInfo.CurrentUICulture
				};
			}
			return _control;
		}

		/// <summary>
		/// Puts back the default options of the language shown.
		/// </summary>
		public override void ResetToDefaults()
		{
			ILanguageAutoCorrectProvider languageProvider = _control?.CurrentLanguageProvider;
			if (languageProvider != null)
			{
				languageProvider.ResetState();
				_control.RefreshLanguage();
			}
		}

		public override void Save()
		{
			if (_control == null)
			{
				return;
			}
			foreach (ILanguageAutoCorrectProvider languageProvider in _control.LanguageProviders)
			{
				languageProvider.SaveConfiguration();
			}
		}

		public override void Dispose()
		{
			if (_control != null)
			{
				_control.Dispose();
				_control = null;
			}
		}
	}
}
