using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Common.Files
{
	/// <summary>
	/// Picks the source and target language of a file: a list of the specific languages for each, and beside each a
	/// note on where its value came from (detected in the file, the user's default, optional). A language that may
	/// not be changed is shown but can't be picked; without a target language allowed the target list starts with
	/// an empty choice.
	/// </summary>
	public class LanguageChoiceControl : UserControl
	{
		/// <summary>
		/// Where a language shown came from, and how it is shown.
		/// </summary>
		public enum LanguageInfo
		{
			None,
			CorrectlyDetected,
			DefaultSourceLanguage,
			DefaultTargetLanguage,
			ShowEditor,
			ShowReadOnly
		}

		private static readonly Language[] AllLanguages = CultureInfo.GetCultures(CultureTypes.SpecificCultures)
			.Where(culture => !string.IsNullOrEmpty(culture.Name))
			.OrderBy(culture => culture.DisplayName, StringComparer.CurrentCultureIgnoreCase)
			.Select(culture => new Language(culture))
			.ToArray();

		private readonly ComboBox _sourceLanguages = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly ComboBox _targetLanguages = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly Label _sourceInfo = new Label { AutoSize = true };
		private readonly Label _targetInfo = new Label { AutoSize = true };
		private LanguageInfo _sourceLanguageInfo;
		private LanguageInfo _targetLanguageInfo;
		private bool _allowNoTargetLanguage;

		public LanguageChoiceControl()
		{
			var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 2 };
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			_sourceLanguages.Dock = DockStyle.Fill;
			_targetLanguages.Dock = DockStyle.Fill;
			layout.Controls.Add(new Label { Text = StringResources.FilterListControl_SourceLanguageHeaderCaption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
			layout.Controls.Add(_sourceLanguages, 1, 0);
			layout.Controls.Add(_sourceInfo, 2, 0);
			layout.Controls.Add(new Label { Text = StringResources.FilterListControl_TargetLanguageHeaderCaption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
			layout.Controls.Add(_targetLanguages, 1, 1);
			layout.Controls.Add(_targetInfo, 2, 1);
			Controls.Add(layout);
			Height = 60;
			_sourceLanguages.Format += FormatLanguage;
			_targetLanguages.Format += FormatLanguage;
			_sourceLanguages.Items.AddRange(AllLanguages.Cast<object>().ToArray());
			FillTargetLanguages();
		}

		public Language SourceLanguage
		{
			get { return _sourceLanguages.SelectedItem as Language ?? new Language(); }
			set { Select(_sourceLanguages, value); }
		}

		/// <summary>
		/// The target language; an invalid (empty) language when none is picked.
		/// </summary>
		public Language TargetLanguage
		{
			get { return _targetLanguages.SelectedItem as Language ?? new Language(); }
			set { Select(_targetLanguages, value); }
		}

		public LanguageInfo SourceLanguageInfo
		{
			get { return _sourceLanguageInfo; }
			set
			{
				_sourceLanguageInfo = value;
				ShowInfo(_sourceInfo, _sourceLanguages, value, false);
			}
		}

		public LanguageInfo TargetLanguageInfo
		{
			get { return _targetLanguageInfo; }
			set
			{
				_targetLanguageInfo = value;
				ShowInfo(_targetInfo, _targetLanguages, value, _allowNoTargetLanguage);
			}
		}

		public bool AllowChangeSourceLanguage
		{
			get { return _sourceLanguages.Enabled; }
			set { _sourceLanguages.Enabled = value; }
		}

		public bool AllowChangeTargetLanguage
		{
			get { return _targetLanguages.Enabled; }
			set { _targetLanguages.Enabled = value; }
		}

		/// <summary>
		/// The file may be opened without a target language: the target list offers an empty choice.
		/// </summary>
		public bool AllowNoTargetLanguage
		{
			get { return _allowNoTargetLanguage; }
			set
			{
				if (_allowNoTargetLanguage == value)
				{
					return;
				}
				_allowNoTargetLanguage = value;
				var selected = TargetLanguage;
				FillTargetLanguages();
				TargetLanguage = selected;
				ShowInfo(_targetInfo, _targetLanguages, _targetLanguageInfo, value);
			}
		}

		private static void FormatLanguage(object sender, ListControlConvertEventArgs e)
		{
			if (e.ListItem is Language language)
			{
				e.Value = language.DisplayName;
			}
		}

		private void FillTargetLanguages()
		{
			_targetLanguages.Items.Clear();
			if (_allowNoTargetLanguage)
			{
				_targetLanguages.Items.Add(string.Empty);
			}
			_targetLanguages.Items.AddRange(AllLanguages.Cast<object>().ToArray());
		}

		private static void Select(ComboBox languages, Language language)
		{
			if (LanguageBase.IsNullOrInvalid(language))
			{
				languages.SelectedIndex = languages.Items.Count > 0 && languages.Items[0] is string ? 0 : -1;
				return;
			}
			var index = languages.Items.OfType<Language>().ToList().FindIndex(item => LanguageBase.Equals(item, language));
			if (index < 0)
			{
				languages.Items.Add(language);
				languages.SelectedItem = language;
				return;
			}
			languages.SelectedIndex = languages.Items[0] is string ? index + 1 : index;
		}

		private static void ShowInfo(Label label, ComboBox languages, LanguageInfo info, bool optional)
		{
			label.Text = info == LanguageInfo.CorrectlyDetected
				? StringResources.LanguageChoiceControl_AutoDetected
				: optional ? StringResources.LanguageChoiceControl_Optional : string.Empty;
			if (info == LanguageInfo.ShowReadOnly)
			{
				languages.Enabled = false;
			}
		}
	}
}
