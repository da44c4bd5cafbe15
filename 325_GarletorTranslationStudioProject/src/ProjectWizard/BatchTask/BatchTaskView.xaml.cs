using System.Windows.Controls;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.BatchTask
{
	/// <summary>
	/// The list of task sequences the new project wizard's batch task page offers.
	/// </summary>
	public partial class BatchTaskView : UserControl, IWizardControl
	{
		public BatchTaskView()
		{
			InitializeComponent();
		}

		public void Dispose()
		{
		}
	}
}
