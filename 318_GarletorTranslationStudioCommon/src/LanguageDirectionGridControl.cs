using System.Linq;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.LanguagePlatform.Core;
using Infragistics.Win.UltraWinGrid;

namespace Garletor.TranslationStudio.Common
{
	/// <summary>
	/// The grid of a memory's language directions as a wizard page's control: the page shows the memory's directions
	/// and takes the one the user picks.
	/// </summary>
	public class LanguageDirectionGridControl : TranslationMemory.LanguageDirectionGridControl, IWizardControl
	{
		/// <summary>The language direction of the row the user selected; null when none is. Setting it selects the row
		/// of that direction alone.</summary>
		public LanguagePair SelectedLanguageDirection
		{
			get => SelectedLanguageDirections.FirstOrDefault();
			set
			{
				ultraGrid.Selected.Rows.Clear();
				UltraGridRow row = ultraGrid.Rows.Cast<UltraGridRow>().FirstOrDefault(r => value != null && Equals(GetLanguageDirection(r), value));
				if (row != null)
				{
					row.Selected = true;
				}
			}
		}
	}
}
