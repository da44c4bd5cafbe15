using System.Drawing;
using System.Windows.Forms;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	/// <summary>
	/// The concordance window's settings page control: whether a concordance search starts when the active segment
	/// finds no match, and the colour the searched terms are highlighted in.
	/// </summary>
	public class ConcordanceSearchWindowSettingsPageControl : TranslationMemorySearchResultsSettingsControl
	{
		private readonly CheckBox _startConcordanceOnNoSegmentMatchCheckBox;
		private readonly Button _searchTermsHighlightingColorButton;
		private IConcordanceSearchWindowPreferences _preferences;

		public ConcordanceSearchWindowSettingsPageControl()
		{
			_startConcordanceOnNoSegmentMatchCheckBox = AddCheckBox("_startConcordanceOnNoSegmentMatchCheckBox", "Search the concordance when no match is found");
			_searchTermsHighlightingColorButton = new Button { Name = "_searchTermsHighlightingColorButton", Text = "Highlighting colour of the searched terms…", AutoSize = true };
			_searchTermsHighlightingColorButton.Click += (sender, e) =>
			{
				using (var dialog = new ColorDialog { Color = SearchTermsHighlightingColor })
				{
					if (dialog.ShowDialog(this) == DialogResult.OK)
					{
						SearchTermsHighlightingColor = dialog.Color;
					}
				}
			};
			SettingsLayout.Controls.Add(_searchTermsHighlightingColorButton);
		}

		/// <summary>
		/// The colour picked, shown as the button's background.
		/// </summary>
		public Color SearchTermsHighlightingColor
		{
			get => _searchTermsHighlightingColorButton.BackColor;
			set => _searchTermsHighlightingColorButton.BackColor = value;
		}

		/// <summary>
		/// Whether the concordance is searched when no match is found, as ticked.
		/// </summary>
		public bool StartConcordanceOnNoSegmentMatch
		{
			get => _startConcordanceOnNoSegmentMatchCheckBox.Checked;
			set => _startConcordanceOnNoSegmentMatchCheckBox.Checked = value;
		}

		/// <summary>
		/// The preferences shown; setting them fills the control.
		/// </summary>
		public IConcordanceSearchWindowPreferences ConcordanceSearchWindowPreferences
		{
			get => _preferences;
			set
			{
				_preferences = value;
				ShowSearchResultsPreferences(value);
				_startConcordanceOnNoSegmentMatchCheckBox.Checked = value.StartConcordanceOnNoSegmentMatch;
				SearchTermsHighlightingColor = value.SearchTermsHighlightingColor;
			}
		}

		public void Save()
		{
			SaveSearchResultsPreferences(_preferences);
			_preferences.StartConcordanceOnNoSegmentMatch = _startConcordanceOnNoSegmentMatchCheckBox.Checked;
			_preferences.SearchTermsHighlightingColor = SearchTermsHighlightingColor;
		}

		/// <summary>
		/// Changes only the controls; the preferences keep their values until Save.
		/// </summary>
		public void ResetToDefaults()
		{
			ResetSearchResultsPreferences();
			_startConcordanceOnNoSegmentMatchCheckBox.Checked = false;
			SearchTermsHighlightingColor = Color.Khaki;
		}
	}
}
