using System.Windows;
using System.Windows.Controls;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow.ViewModel;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow.View
{
	/// <summary>
	/// The workflow page's view over its WorkflowViewModel: the workflow picked, its phases and tasks, and the chosen
	/// task's assignees.
	/// </summary>
	public partial class WorkflowView : UserControl, IWizardControl
	{
		public WorkflowView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The task picked in the tree goes to the view model's task selection command.
		/// </summary>
		private void Tasks_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			((WorkflowViewModel)DataContext).TaskTemplateSelectionCommand.Execute(e);
		}

		public void Dispose()
		{
		}
	}
}
