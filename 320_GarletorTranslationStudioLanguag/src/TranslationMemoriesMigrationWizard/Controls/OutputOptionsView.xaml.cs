/*
 * A WPF user control whose content comes entirely from its XAML markup, with no added behavior.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Controls
{
	/// <summary>
	/// Interaction logic for OutputOptionsView.xaml
	/// </summary>
	public partial class OutputOptionsView : UserControl
	{
		public OutputOptionsView()
		{
			// Loads the control's XAML content; without this call the control shows nothing.
			InitializeComponent();
		}
	}
}
