using System.Windows.Controls;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.View
{
	/// <summary>
	/// Interaction logic for TranslationEnginesView.xaml
	/// </summary>
	public partial class TranslationEnginesView:UserControl,
													Desktop.Platform.Wizard.Interfaces.IWizardControl
	{
		/// <summary>
		/// Constructor of the translation engines view
		/// </summary>
		public TranslationEnginesView()
		{
			// Builds the controls declared in the XAML; languagesCombobox stays null until this
			// runs.
			InitializeComponent(); 
		}

		public void Dispose()
		{
			
		}
	}
}
