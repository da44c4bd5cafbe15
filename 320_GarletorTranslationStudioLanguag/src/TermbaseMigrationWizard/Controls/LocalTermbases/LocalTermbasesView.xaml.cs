/*
 * WPF view of the local page, used as its wizard control. Dispose is empty, so the page's own
 * Dispose only drops its reference.
 */
using System.Windows.Controls;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Controls.LocalTermbases
{
	/// <summary>
	/// Interaction logic for LocalTermbasesView.xaml
	/// </summary>
	public partial class LocalTermbasesView : UserControl, IWizardControl
	{
		public LocalTermbasesView()
		{
			InitializeComponent();
		}

		public void Dispose()
		{
		}
	}
}
