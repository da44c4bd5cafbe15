/*
 * WPF user control whose content is defined entirely by its XAML markup.
 */
using System.Windows.Controls;
using Garletor.Desktop.IntegrationApi;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard.ViewViewModel
{
	public partial class FinalPageView : UserControl
	{
		public FinalPageView()
		{
			// Loads the XAML-generated layout; named elements exist only after this call.
			InitializeComponent();
		}
	}
}
