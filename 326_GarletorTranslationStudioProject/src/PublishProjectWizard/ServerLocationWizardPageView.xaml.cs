/*
 * Code-behind for the server location wizard page; it only loads its XAML components.
 */
namespace Garletor.TranslationStudio.ProjectServerPlugin.PublishProjectWizard
{
	using System.Windows.Controls;

	public partial class ServerLocationWizardPageView : UserControl
	{
		public ServerLocationWizardPageView()
		{
			InitializeComponent();
		}
	}
}
