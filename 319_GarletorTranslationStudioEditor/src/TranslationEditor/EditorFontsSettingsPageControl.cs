using System.Collections.Generic;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	/// <summary>
	/// The editor fonts page's control: one row a language (its code, "de-DE" or "de") and the font the editor shows it
	/// in. Rows are added, changed and deleted in the grid; the page keeps them on save.
	/// </summary>
	public class EditorFontsSettingsPageControl : UserControl
	{
		private readonly DataGridView _languageFontsGrid;

		public EditorFontsSettingsPageControl()
		{
			_languageFontsGrid = new DataGridView
			{
				Name = "_languageFontsGrid",
				Dock = DockStyle.Fill,
				AllowUserToAddRows = true,
				AllowUserToDeleteRows = true,
				AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
			};
			_languageFontsGrid.Columns.Add("Language", "Language");
			_languageFontsGrid.Columns.Add("Font", "Font");
			Controls.Add(_languageFontsGrid);
		}

		/// <summary>
		/// The fonts by language code; rows with no language or no font are left out.
		/// </summary>
		public IDictionary<string, string> LanguageFonts
		{
			get
			{
				var languageFonts = new Dictionary<string, string>();
				foreach (DataGridViewRow row in _languageFontsGrid.Rows)
				{
					string language = row.Cells[0].Value as string;
					string font = row.Cells[1].Value as string;
					if (!row.IsNewRow && !string.IsNullOrWhiteSpace(language) && !string.IsNullOrWhiteSpace(font))
					{
						languageFonts[language.Trim()] = font.Trim();
					}
				}
				return languageFonts;
			}
			set
			{
				_languageFontsGrid.Rows.Clear();
				foreach (KeyValuePair<string, string> languageFont in value)
				{
					_languageFontsGrid.Rows.Add(languageFont.Key, languageFont.Value);
				}
			}
		}
	}
}
