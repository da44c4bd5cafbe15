using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
	/// <summary>
	/// The language resources page of the server memory creation wizard: the server's language resources template the
	/// memory takes (listed from the server) and the language its resources are shown in (one of the memory's source
	/// languages). When the server cannot be read the list stays empty and says why.
	/// </summary>
	public class ServerBasedLanguageResourceControl : UserControl, IWizardControl
	{
		private readonly TableLayoutPanel _table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
		private readonly ComboBox _templateComboBox = new ComboBox { Name = "_templateComboBox", DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly ComboBox _languageComboBox = new ComboBox { Name = "_languageComboBox", DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly Label _errorLabel = new Label { Name = "_errorLabel", AutoSize = true, ForeColor = System.Drawing.Color.Red };
		private TranslationProviderServer _translationProviderServer;
		private Language[] _availableLanguages = new Language[0];

		public ServerBasedLanguageResourceControl()
		{
			_table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			_table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			AddRow(StringResources.ServerBasedTranslationMemoryWizard_LanguageResourcePage_Name, _templateComboBox);
			AddRow(StringResources.GeneralTranslationMemorySetupControl_Languages, _languageComboBox);
			AddRow(string.Empty, _errorLabel);
			Controls.Add(_table);
		}

		/// <summary>The server whose language resources templates are offered; setting another lists its templates.</summary>
		public TranslationProviderServer TranslationProviderServer
		{
			get { return _translationProviderServer; }
			set
			{
				if (ReferenceEquals(_translationProviderServer, value))
				{
					return;
				}
				_translationProviderServer = value;
				_templateComboBox.Items.Clear();
				_errorLabel.Text = string.Empty;
				if (value == null)
				{
					return;
				}
				try
				{
					_templateComboBox.Items.AddRange(value.GetLanguageResourcesTemplates().Select(t => (object)new TemplateItem(t)).ToArray());
				}
				catch (Exception ex)
				{
					_errorLabel.Text = ex.Message;
				}
			}
		}

		/// <summary>The template picked; setting one picks the listed template of its name.</summary>
		public ServerBasedLanguageResourcesTemplate Template
		{
			get { return (_templateComboBox.SelectedItem as TemplateItem)?.Template; }
			set
			{
				_templateComboBox.SelectedItem = value == null
					? null
					: _templateComboBox.Items.Cast<TemplateItem>().FirstOrDefault(item => item.Template.Name == value.Name);
			}
		}

		/// <summary>The languages the resources may be shown in.</summary>
		public Language[] AvailableLanguages
		{
			get { return _availableLanguages; }
			set
			{
				Language selected = DefaultLanguage;
				_availableLanguages = value ?? new Language[0];
				_languageComboBox.Items.Clear();
				_languageComboBox.Items.AddRange(_availableLanguages.Cast<object>().ToArray());
				DefaultLanguage = selected;
			}
		}

		/// <summary>Whether the language may not be changed (a memory of one source language).</summary>
		public bool LanguageReadOnly
		{
			get { return !_languageComboBox.Enabled; }
			set { _languageComboBox.Enabled = !value; }
		}

		/// <summary>The language the resources are shown in; null when none of the available ones is picked.</summary>
		public Language DefaultLanguage
		{
			get { return _languageComboBox.SelectedItem as Language; }
			set
			{
				_languageComboBox.SelectedItem = value == null
					? null
					: _availableLanguages.FirstOrDefault(language => string.Equals(language.IsoAbbreviation, value.IsoAbbreviation, StringComparison.OrdinalIgnoreCase));
			}
		}

		private void AddRow(string label, Control control)
		{
			int row = _table.RowCount++;
			_table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
			control.Dock = DockStyle.Fill;
			_table.Controls.Add(control, 1, row);
		}

		/// <summary>A template in the list, shown by its name.</summary>
		private class TemplateItem
		{
			public TemplateItem(ServerBasedLanguageResourcesTemplate template)
			{
				Template = template;
			}

			public ServerBasedLanguageResourcesTemplate Template { get; }

			public override string ToString()
			{
				return Template.Name;
			}
		}
	}
}
