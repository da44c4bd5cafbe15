/*
 * Code-behind for a XAML page view; its constructor only loads the markup-defined layout.
 */
namespace Garletor.TranslationStudio.UI.UserProfile.Screens
{
	public partial class BackupWizardPageView
	{
		public BackupWizardPageView()
		{
			// Builds the element tree from the XAML, so named elements are unset before this call.
			InitializeComponent();
		}
	}
}
