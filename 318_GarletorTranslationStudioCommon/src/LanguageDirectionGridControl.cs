using System.Linq;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.LanguagePlatform.Core;

namespace Garletor.TranslationStudio.Common
{
	/// <summary>
	/// The grid of a memory's language directions as a wizard page's control: the page shows the memory's directions
	/// and takes the one the user picks.
	/// </summary>
	public class LanguageDirectionGridControl : TranslationMemory.LanguageDirectionGridControl, IWizardControl
	{
		/// <summary>The language direction of the row the user selected; null when none is.</summary>
		public LanguagePair SelectedLanguageDirection => SelectedLanguageDirections.FirstOrDefault();
	}
}
