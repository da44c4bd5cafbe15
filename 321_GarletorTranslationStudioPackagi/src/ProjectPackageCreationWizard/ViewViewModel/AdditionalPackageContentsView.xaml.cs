/*
 * WPF user control code-behind that adds no behaviour beyond loading its XAML layout.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard.ViewViewModel
{
	public partial class AdditionalPackageContentsView : UserControl
	{
		public AdditionalPackageContentsView()
		{
			InitializeComponent();
		}
	}
}
