using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.TranslationStudio.AutoCorrect.Api;

namespace Garletor.TranslationStudio.Editor.AutoCorrect
{
	/// <summary>
	/// The auto-correct page's control: the target language chosen in a list, and below it the auto-correct provider's own
	/// configuration control for that language. The language providers opened are kept, so that the page saves or
	/// resets each of them.
	/// </summary>
	public class AutoCorrectSettingsPageControl : UserControl
	{
		private readonly IAutoCorrectProviderFactory _providerFactory;
		private readonly ComboBox _languageComboBox;
		private readonly Label _messageLabel;
		private readonly Panel _providerPanel;
		private readonly Dictionary<string, ILanguageAutoCorrectProvider> _languageProviders = new Dictionary<string, ILanguageAutoCorrectProvider>();

		public AutoCorrectSettingsPageControl(IAutoCorrectProviderFactory providerFactory)
		{
			_providerFactory = providerFactory;
			_providerPanel = new Panel { Name = "_providerPanel", Dock = DockStyle.Fill };
			var top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
			top.Controls.Add(new Label { Text = StringResources.AutoCorrect_Options_ProviderControlsTitle, AutoSize = true });
			_languageComboBox = new ComboBox { Name = "_languageComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Width = 300, DisplayMember = "DisplayName" };
			_languageComboBox.Items.AddRange(CultureInfo.GetCultures(CultureTypes.SpecificCultures).OrderBy(culture => culture.DisplayName).Cast<object>().ToArray());
			_languageComboBox.SelectedIndexChanged += (sender, e) => ShowLanguage(SelectedLanguage);
			top.Controls.Add(_languageComboBox);
			_messageLabel = new Label { Name = "_messageLabel", AutoSize = true, Visible = false, Text = StringResources.AutoCorrect_Provider_LanguageNotSupported };
			top.Controls.Add(_messageLabel);
			Controls.Add(_providerPanel);
			Controls.Add(top);
		}

		/// <summary>
		/// The language whose auto-correct options are shown.
		/// </summary>
		public CultureInfo SelectedLanguage
		{
			get => _languageComboBox.SelectedItem as CultureInfo;
			set => _languageComboBox.SelectedItem = _languageComboBox.Items.Cast<CultureInfo>().FirstOrDefault(culture => culture.Name == value?.Name);
		}

		/// <summary>
		/// The language providers whose options were shown since the control was made.
		/// </summary>
		public IEnumerable<ILanguageAutoCorrectProvider> LanguageProviders => _languageProviders.Values;

		/// <summary>
		/// The provider of the language shown, or null when there is none.
		/// </summary>
		public ILanguageAutoCorrectProvider CurrentLanguageProvider
		{
			get
			{
				CultureInfo language = SelectedLanguage;
				return language != null && _languageProviders.TryGetValue(language.Name, out var provider) ? provider : null;
			}
		}

		/// <summary>
		/// Shows the options of the language shown again, from its provider (after its state was reset).
		/// </summary>
		public void RefreshLanguage()
		{
			ShowLanguage(SelectedLanguage);
		}

		private void ShowLanguage(CultureInfo language)
		{
			_providerPanel.Controls.Clear();
			IAutoCorrectProvider provider = _providerFactory?.Provider;
			bool supported = language != null && provider != null && provider.SupportsLanguage(language);
			_messageLabel.Visible = language != null && !supported;
			if (!supported)
			{
				return;
			}
			if (!_languageProviders.TryGetValue(language.Name, out var languageProvider))
			{
				languageProvider = provider.GetLanguageAutoCorrectProvider(language);
				_languageProviders[language.Name] = languageProvider;
			}
			UserControl configurationControl = _providerFactory.ConfigurationUI(languageProvider).AutoCorrectConfigurationControl;
			configurationControl.Dock = DockStyle.Fill;
			_providerPanel.Controls.Add(configurationControl);
		}
	}
}
