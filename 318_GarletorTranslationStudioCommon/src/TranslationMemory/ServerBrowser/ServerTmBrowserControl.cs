using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser
{
	/// <summary>
	/// Picks memories on a translation memory server: the server among those the server connection knows, the
	/// memories on it (of the language pairs given, when given) and a language direction of the memory picked.
	/// When the server cannot be read the list stays empty and shows why.
	/// </summary>
	public class ServerTmBrowserControl : UserControl, IWizardControl
	{
		private readonly ComboBox _serverComboBox;
		private readonly ListView _translationMemoriesListView;
		private readonly ComboBox _languageDirectionComboBox;
		private readonly Label _errorLabel;
		private IServerConnectionService _serverConnectionService;
		private TranslationProviderServer _translationProviderServer;
		private List<ServerBasedTranslationMemory> _translationMemories = new List<ServerBasedTranslationMemory>();

		public ServerTmBrowserControl()
		{
			_serverComboBox = new ComboBox { Name = "_serverComboBox", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
			_serverComboBox.SelectedIndexChanged += ServerComboBox_SelectedIndexChanged;
			_translationMemoriesListView = new ListView
			{
				Name = "_translationMemoriesListView",
				Dock = DockStyle.Fill,
				View = View.List,
				MultiSelect = false,
				HideSelection = false
			};
			_translationMemoriesListView.SelectedIndexChanged += TranslationMemoriesListView_SelectedIndexChanged;
			_languageDirectionComboBox = new ComboBox { Name = "_languageDirectionComboBox", Dock = DockStyle.Bottom, DropDownStyle = ComboBoxStyle.DropDownList };
			_errorLabel = new Label { Name = "_errorLabel", Dock = DockStyle.Bottom, Height = 40, ForeColor = Color.Red, Visible = false };
			Controls.Add(_translationMemoriesListView);
			Controls.Add(_serverComboBox);
			Controls.Add(_languageDirectionComboBox);
			Controls.Add(_errorLabel);
		}

		/// <summary>The server connection whose servers are offered; the user signs in to the one picked.</summary>
		public IServerConnectionService ServerConnectionService
		{
			get { return _serverConnectionService; }
			set
			{
				_serverConnectionService = value;
				_serverComboBox.Items.Clear();
				foreach (Uri server in value?.Servers ?? Enumerable.Empty<Uri>())
				{
					_serverComboBox.Items.Add(server);
				}
			}
		}

		/// <summary>Only memories with a direction of these pairs are listed; all when null.</summary>
		public LanguagePair[] LanguagePairs { get; set; }

		/// <summary>Whether more than one memory may be picked.</summary>
		public bool MultiSelect
		{
			get { return _translationMemoriesListView.MultiSelect; }
			set { _translationMemoriesListView.MultiSelect = value; }
		}

		/// <summary>The server whose memories are listed; setting it lists them.</summary>
		public TranslationProviderServer TranslationProviderServer
		{
			get { return _translationProviderServer; }
			set
			{
				_translationProviderServer = value;
				LoadTranslationMemories();
			}
		}

		/// <summary>The memories the user picked, in the list's order.</summary>
		public IList<ServerBasedTranslationMemory> SelectedTranslationMemoryList =>
			_translationMemoriesListView.Items.Cast<ListViewItem>().Where(item => item.Selected).Select(item => (ServerBasedTranslationMemory)item.Tag).ToList();

		/// <summary>The language direction picked of the memory picked; null when none is.</summary>
		public LanguagePair SelectedLanguageDirection => _languageDirectionComboBox.SelectedItem as LanguagePair;

		/// <summary>The user must pick a memory; otherwise the control says so and false is given.</summary>
		public override bool ValidateChildren()
		{
			if (SelectedTranslationMemoryList.Count == 0)
			{
				ShowError(StringResources.ServerTmBrowserControl_SelectServer);
				return false;
			}
			return base.ValidateChildren();
		}

		private void ServerComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			var server = _serverComboBox.SelectedItem as Uri;
			if (server == null)
			{
				return;
			}
			try
			{
				_serverConnectionService?.EnsureUserLoggedOn(server);
				TranslationProviderServer = new TranslationProviderServer(server, TranslationMemoryAdminstrationClientFactory.Create(server.AbsoluteUri));
			}
			catch (Exception ex)
			{
				_translationMemoriesListView.Items.Clear();
				ShowError(ex.Message);
			}
		}

		private void LoadTranslationMemories()
		{
			_translationMemoriesListView.Items.Clear();
			_languageDirectionComboBox.Items.Clear();
			_errorLabel.Visible = false;
			if (_translationProviderServer == null)
			{
				return;
			}
			try
			{
				_translationMemories = _translationProviderServer.GetTranslationMemories(TranslationMemoryProperties.LanguageDirections)
					.Where(HasLanguagePair).ToList();
			}
			catch (Exception ex)
			{
				_translationMemories = new List<ServerBasedTranslationMemory>();
				ShowError(ex.Message);
			}
			foreach (ServerBasedTranslationMemory translationMemory in _translationMemories)
			{
				_translationMemoriesListView.Items.Add(new ListViewItem(LanguagePlatformUtilities.GetServerObjectPath(translationMemory.ParentResourceGroupPath, translationMemory.Name))
				{
					Tag = translationMemory
				});
			}
		}

		private bool HasLanguagePair(ServerBasedTranslationMemory translationMemory)
		{
			return LanguagePairs == null || LanguagePairs.Any(translationMemory.SupportsLanguageDirection);
		}

		private void TranslationMemoriesListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			_languageDirectionComboBox.Items.Clear();
			ServerBasedTranslationMemory translationMemory = SelectedTranslationMemoryList.FirstOrDefault();
			if (translationMemory == null)
			{
				return;
			}
			foreach (LanguagePair languagePair in translationMemory.SupportedLanguageDirections)
			{
				_languageDirectionComboBox.Items.Add(languagePair);
			}
			if (_languageDirectionComboBox.Items.Count > 0)
			{
				_languageDirectionComboBox.SelectedIndex = 0;
			}
			_errorLabel.Visible = false;
		}

		private void ShowError(string message)
		{
			_errorLabel.Text = message;
			_errorLabel.Visible = true;
		}
	}
}
