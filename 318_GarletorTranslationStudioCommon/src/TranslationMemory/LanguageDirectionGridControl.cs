using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using System.Globalization;
using Garletor.LanguagePlatform.Core;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	/// <summary>
	/// A grid of language directions, one row each with its source and target language (and, when
	/// <see cref="ShowTranslationUnitColumn"/> is set, a column for the count of its translation units). Each data
	/// row keeps its language direction in its tag.
	/// </summary>
	public class LanguageDirectionGridControl : UserControl
	{
		protected const string SourceLanguageColumnName = "SourceLanguage";
		protected const string TargetLanguageColumnName = "TargetLanguage";
		protected const string TranslationUnitCountColumnName = "TranslationUnitCount";

		protected readonly UltraDataSource dataSource;
		protected readonly UltraGrid ultraGrid;
		private LanguagePair[] _languageDirections = new LanguagePair[0];

		public LanguageDirectionGridControl()
		{
			dataSource = new UltraDataSource();
			dataSource.Band.Columns.Add(SourceLanguageColumnName, typeof(string));
			dataSource.Band.Columns.Add(TargetLanguageColumnName, typeof(string));
			dataSource.Band.Columns.Add(TranslationUnitCountColumnName, typeof(string));
			ultraGrid = new UltraGrid { Dock = DockStyle.Fill, DataSource = dataSource };
			ultraGrid.DisplayLayout.Bands[0].Columns[TranslationUnitCountColumnName].Hidden = true;
			Controls.Add(ultraGrid);
		}

		/// <summary>Whether the column of the translation unit counts shows.</summary>
		public bool ShowTranslationUnitColumn
		{
			get => !ultraGrid.DisplayLayout.Bands[0].Columns[TranslationUnitCountColumnName].Hidden;
			set => ultraGrid.DisplayLayout.Bands[0].Columns[TranslationUnitCountColumnName].Hidden = !value;
		}

		/// <summary>The language directions the grid shows, a row each.</summary>
		public LanguagePair[] LanguageDirections
		{
			get => _languageDirections;
			set
			{
				_languageDirections = value ?? new LanguagePair[0];
				dataSource.Rows.Clear();
				foreach (LanguagePair languageDirection in _languageDirections)
				{
					UltraDataRow row = dataSource.Rows.Add();
					InitializeLanguageDirectionRow(languageDirection, row);
				}
			}
		}

		/// <summary>The language directions of the rows the user selected.</summary>
		public LanguagePair[] SelectedLanguageDirections =>
			ultraGrid.Selected.Rows.Cast<UltraGridRow>().Select(GetLanguageDirection).Where(direction => direction != null).ToArray();

		/// <summary>Fills the data row of a language direction.</summary>
		protected virtual void InitializeLanguageDirectionRow(LanguagePair languageDirection, UltraDataRow row)
		{
			row.Tag = languageDirection;
			row[SourceLanguageColumnName] = GetDisplayName(languageDirection.SourceCulture);
			row[TargetLanguageColumnName] = GetDisplayName(languageDirection.TargetCulture);
		}

		private static string GetDisplayName(CultureInfo culture)
		{
			return culture == null ? string.Empty : culture.DisplayName;
		}

		protected LanguagePair GetLanguageDirection(UltraDataRow row)
		{
			return row?.Tag as LanguagePair;
		}

		protected LanguagePair GetLanguageDirection(UltraGridRow row)
		{
			return GetLanguageDirection(row?.ListObject as UltraDataRow);
		}
	}
}
