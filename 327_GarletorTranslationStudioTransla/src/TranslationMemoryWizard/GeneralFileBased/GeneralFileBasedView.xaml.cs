/*
 * Code-behind for a WPF user control used as a wizard control. It only loads its markup and holds
 * nothing to release.
 */
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryWizard;
using System.Windows.Controls;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryWizard.GeneralFileBased
{
	public partial class GeneralFileBasedView : UserControl, IWizardControl
	{
		public GeneralFileBasedView()
		{
			InitializeComponent();
		}

		public void Dispose()
		{
			// nothing to do
		}
	}
}
