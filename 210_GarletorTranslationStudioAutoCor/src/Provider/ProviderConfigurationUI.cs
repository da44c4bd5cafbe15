/*
 * Exposes the settings panel of one language provider. The ProviderConfigurationControl is built
 * on the first read of AutoCorrectConfigurationControl from the provider's current configuration,
 * and its change events are raised again with this object as sender.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Garletor.TranslationStudio.AutoCorrect.Api;
using Garletor.TranslationStudio.AutoCorrect.Configuration;

namespace Garletor.TranslationStudio.AutoCorrect.Provider
{
	/// <summary>
	/// The settings panel of one language provider; it edits the provider's configuration in place.
	/// </summary>
	internal class ProviderConfigurationUI : IAutoCorrectConfigurationUI
	{
		private readonly ILanguageAutoCorrectProvider _languageProvider;
		private ProviderConfigurationControl _control;

		public ProviderConfigurationUI(ILanguageAutoCorrectProvider languageProvider)
		{
			_languageProvider = languageProvider;
			// Copied once; later changes to the provider's target language are not followed.
			TargetLanguage = languageProvider.TargetLanguage;
		}

		public event EventHandler ConfigurationChanged;

		public CultureInfo TargetLanguage { get; set; }

		public UserControl AutoCorrectConfigurationControl
		{
			get
			{
				// Later reads return the same control, so it reflects the configuration object
				// that was current at the first read.
				if (_control == null)
				{
					// The cast throws InvalidCastException if the provider's configuration is not
					// a ProviderConfiguration.
					_control = new ProviderConfigurationControl((ProviderConfiguration)_languageProvider.Configuration);
					_control.ConfigurationChanged += (sender, e) => ConfigurationChanged?.Invoke(this, EventArgs.Empty);
				}
				return _control;
			}
		}
	}
}
